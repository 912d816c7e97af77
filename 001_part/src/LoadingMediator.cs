/*
 * Mediator for the loading screen that sends a game start request as soon as it is built. If the
 * reply says the player is already connected, heartbeats stop and a reconnect request is sent. The
 * reconnect reply turns heartbeats back on and stores the new reconnectId. Any other game reply
 * lets the view move on to the next scene.
 */
using LitJson;
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class LoadingMediator : BaseMediator
{
	public static string NAME = "LoadingMediator";

    public LoadingMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
		// The request goes out from the constructor, so building this mediator starts the game
		// request.
		StartClickHandler ();
	}


    public Loading GetGameView()
    {
        return ViewComponent as Loading;
    }

    public override IList<string> ListNotificationInterests()
    {
        // Handlers are added when the framework asks for interests, so they are in HandlerFun
        // before the keys are listed.
        AddToHandlerFunList(LoginNotification.UserReconnect, ReconnectHandler);
        AddToHandlerFunList(GameNotification.Game, gameHandler);
        List<string> ret = new List<string>(HandlerFun.Keys);
        return ret;
    }

	private void StartClickHandler(){
		AudioMngr.GetInstance ().PlayEffect ("go");
		GameReq requestInfo = new GameReq ();
		SendNotification (GameCommand.Name,requestInfo);
	}

    private void gameHandler(object value)
    {
        GameRes gameResponse = value as GameRes;
        // PLAYER_HAS_CONNECT takes the reconnect path, and the scene does not advance here.
        if(gameResponse.status == (int)ResponseStatus.PLAYER_HAS_CONNECT) {
            UserInfos.GetInstance().isStopSendHeart = true;
            GLogger.LogError("==================================================================在    开始游戏   界面发送一次重连信息！！！！！！！！！！");

            CommonMesgTips.GetInstance().ShowTipsMsg("正在尝试连接...",2f);
            // The socket target is reset to the configured host and port before the reconnect
            // request is sent.
            NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
            //发送协议
            UserReconnectRequest requestInfo = new UserReconnectRequest();
            SendNotification(ReconnectCommand.Name, requestInfo);
        } else {
            // The Loading view reads goNextScene to change scene.
            GetGameView().goNextScene = true;
        }
    }

    private void ReconnectHandler(object ob)
    {
        // resp is used without a null check, so the body must be a UserReconnectResponse.
        UserReconnectResponse resp = ob as UserReconnectResponse;
        //开始发送心跳包
        UserInfos.GetInstance().isStopSendHeart = false;
        UserInfos.GetInstance().isReConnect = false;
        UserInfos.GetInstance().reconnectId = resp.reconnectId;
        CommonMesgTips.GetInstance().ShowTipsMsg("已经连接到服务器!",2f);
    }
}
