/*
 * Mediator for the reconnect prompt. Its button handler resets the socket's host and port and
 * sends ReconnectCommand with a fresh UserReconnectRequest. The UserReconnect notification stores
 * the returned reconnect id, clears isStopSendHeart and shows a connected tip.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class ReConnectTipsMediator : BaseMediator
{
	public static new string NAME = "ReConnectTipsMediator";
	
	int clickTimes = 0;//点击次数
    public ReConnectTipsMediator (string mediatorName,object viewComponent) : base(mediatorName, viewComponent)
	{
		UIEventListener.Get (GetReConnectTips ().reConnectBtn.gameObject).onClick = reConnectHandler;
	}

    public ReConnectTips GetReConnectTips()
    {
        return ViewComponent as ReConnectTips;
    }

	public override System.Collections.Generic.IList<string> ListNotificationInterests() {
		
		AddToHandlerFunList ( LoginNotification.UserReconnect, ReconnectHandler );
		
		return new List<string>(HandlerFun.Keys);
	}

	void reConnectHandler(GameObject ob)
	{
		// Host and port are set again before each attempt, the same pair GoLoginScene sets at
		// startup.
		NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
		
		UserReconnectRequest vo = new UserReconnectRequest ();
		SendNotification (ReconnectCommand.Name,vo);
        GLogger.LogWarning("======================重新连接＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝");
	}

    //清掉所有单例数据
    void ClearAllSingleInstanceData()
    {
        GameBuff.GetInstance().ClearAll();
        TempValue.GetInstance().ClearAll();
        BossConfig.GetInstant().ClearAll();
        CarConfig.GetInstance().ClearAll();
        UserInfoManage.GetInstance().ClearAll();
        UserInfos.GetInstance().ClearAll();
        PKContent.GetInstance().ClearAll();
    }
	
	void ReconnectHandler(object ob)
	{
		UserReconnectResponse vo = ob as UserReconnectResponse;
		UserInfos.GetInstance().isStopSendHeart = false;
		// The stored id is what ReconnectCommand copies into connectionId on the next attempt, so
		// each reply replaces the id used by the following one.
		UserInfos.GetInstance().reconnectId = vo.reconnectId;
		CommonMesgTips.GetInstance().ShowTipsMsg("已经连接到服务器!",2f);
	}
}
