/*
 * Handles connection loss and server kick-outs for the shared game objects. The constructor hooks
 * three NetworkSocket callbacks. A disconnect shows one reconnect prompt, and the two reconnect
 * callbacks send a UserReconnectRequest through ReconnectCommand, each guarded by its own flag.
 * The UserReconnect handler clears those flags, stores the reconnect id and removes the prompt,
 * while the KickOff handler shows a separate server tip. The UserInfos flags isReConnect and
 * isStopSendHeart are shared with the rest of the game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 用于游戏通用对象Mediator
/// </summary>
public class PublicGameObjectMediator : BaseMediator
{
    public static new string NAME = "PublicGameObjectMediator";

    private GameObject ReconnectPrompt;           // 重连提示
    
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="mediatorName"></param>
    /// <param name="viewComponent"></param>
    public PublicGameObjectMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // These assignments replace any earlier callbacks on the singleton socket, so the most
        // recently constructed mediator receives the events.
        NetworkSocket.GetInstance().disConnectCallBack = ServerConnectError;           // 断开连接
        NetworkSocket.GetInstance().reConnectCallBack = reConnect;                     // 重新连接请求
        NetworkSocket.GetInstance().reConnectCallBackPlayerIsNotLogin = reConnectTest; // 用户未登陆-重连请求
    }


    /// <summary>
    /// 返回当前View
    /// </summary>
    /// <returns></returns>
    public PublicGameObject GetPublicGameObject()
    {
        return ViewComponent as PublicGameObject;
    }


    #region --- 1.消息处理 ---
    /// <summary>
    /// 监听通知消息
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        //重连
        AddToHandlerFunList(LoginNotification.UserReconnect, ReconnectHandler);
        //服务器踢人处理
        AddToHandlerFunList(LoginNotification.KickOff, KickOffHandler);
        // Both handlers are registered before HandlerFun.Keys is read, so the returned list
        // includes them.
        return new List<string>(HandlerFun.Keys);
    }
    #endregion

    #region --- 2.通知响应 ---

    /// <summary>
    /// 服务器断开处理
    /// </summary>
    private void ServerConnectError()
    {
        // Set before the early return, so every disconnect marks the session as reconnecting, even
        // when a prompt is already shown.
        UserInfos.GetInstance().isReConnect = true;

        // ReconnectHandler destroys the prompt, after which Unity's null comparison treats this
        // field as null again and a later disconnect can show a new one.
        if (ReconnectPrompt != null)
        {
            return;
        }
        Glogger.GLogger.LogError("服务器断开>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        UnityEngine.Object pre = ResManager.Load("Prefab/ReConnect/ReConnectTip");
        // In the TestGame scene the prefab and its direct children (not deeper descendants) are
        // put on UILayer and parented under the Camera child of the GameUIRoot-tagged object; in
        // other scenes the prompt goes under this view's parent.
        if (Application.loadedLevelName == "TestGame")
        {
            GameObject pRe = pre as GameObject;
            pRe.layer = LayerMask.NameToLayer("UILayer");
            for (int i = 0; i < pRe.transform.childCount; ++i)
            {
                pRe.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("UILayer");
            }
            GameObject tempRoot = GameObject.FindGameObjectWithTag("GameUIRoot");
            GameObject go = tempRoot.transform.FindChild("Camera").gameObject;
            ReconnectPrompt = NGUITools.AddChild(go, pRe);
        }
        else
        {
            ReconnectPrompt = NGUITools.AddChild(GetPublicGameObject().transform.parent.gameObject, pre as GameObject);
        }
    }

    /// <summary>
    /// 重新连接请求
    /// </summary>
    void reConnect()
    {
        // Acts only while isReConnect is false, then sets it true. ServerConnectError also sets it
        // and only ReconnectHandler clears it, so repeat calls in between send nothing.
        if (!UserInfos.GetInstance().isReConnect)
        {
            UserInfos.GetInstance().isStopSendHeart = true;
            Glogger.GLogger.LogError("==================================================================发送一次重连信息！！！！！！！！！！");
            CommonMesgTips.GetInstance().ShowTipsMsg("正在尝试连接...", 2);

            // The socket is pointed at the CoreConstant host and port before the request goes
            // through ReconnectCommand.
            NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
            UserReconnectRequest request = new UserReconnectRequest();
            SendNotification(ReconnectCommand.Name, request);
            UserInfos.GetInstance().isReConnect = true;
        }
    }
    
    /// <summary>
    /// 掉线后未登陆  1.断开连接 2.服务器响应 3.其它情况
    /// </summary>
    void reConnectTest()
    {
        // Guarded by its own isReConnectTest flag instead of UserInfos.isReConnect, and it leaves
        // isReConnect unchanged.
        if(!isReConnectTest)
        {
            isReConnectTest = true;          
            UserInfos.GetInstance().isStopSendHeart = true;
            

            Glogger.GLogger.LogError("==================================================================5555555555555555555555555555555555555555发送一次重连信息！！！！！！！！！！");
            CommonMesgTips.GetInstance().ShowTipsMsg("正在尝试连接...", 2);

            NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
            UserReconnectRequest request = new UserReconnectRequest();
            SendNotification(ReconnectCommand.Name, request);
        }
      
    }

    /// <summary>
    /// Set in reConnectTest and cleared only in ReconnectHandler.
    /// </summary>
    private bool isReConnectTest = false;

    /// <summary>
    /// 重写连接处理
    /// </summary>
    /// <param name="ob"></param>
    private void ReconnectHandler(object ob)
    {
        isReConnectTest = false;
        // The payload must be a UserReconnectResponse, because reconnectId is read from res
        // without a null check.
        UserReconnectResponse res = ob as UserReconnectResponse;
        // Clears both reconnect guards so the next disconnect or reconnect callback can act again.
        UserInfos.GetInstance().isStopSendHeart = false;
        UserInfos.GetInstance().isReConnect = false;
        UserInfos.GetInstance().reconnectId = res.reconnectId;                    // 重连ID
        if (ReconnectPrompt != null)
        {
            GameObject.Destroy(ReconnectPrompt);
        }

        Glogger.GLogger.LogError("888888888888888888888888888888888888888888888888888888888888888888888888888888 重连响应");
        CommonMesgTips.GetInstance().ShowTipsMsg("已经连接到服务器!", 2);
    }

    /// <summary>
    /// 服务器踢掉处理
    /// </summary>
    /// <param name="ob"></param>
    private void KickOffHandler(object ob)
    {
        // Placed the same scene-dependent way as the reconnect prompt, but the tip is not stored,
        // so nothing here removes it and each kick-off adds another instance.
        UnityEngine.Object pre = ResManager.Load("Prefab/ReConnect/ReConnectServerTip");

        if (Application.loadedLevelName == "TestGame")
        {
            GameObject pRe = pre as GameObject;
            pRe.layer = LayerMask.NameToLayer("UILayer");
            for (int i = 0; i < pRe.transform.childCount; ++i)
            {
                pRe.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("UILayer");
            }
            GameObject tempRoot = GameObject.FindGameObjectWithTag("GameUIRoot");
            GameObject go = tempRoot.transform.FindChild("Camera").gameObject;
            GameObject RoleTips = NGUITools.AddChild(go, pRe);
        }
        else
        {
            GameObject RoleTips = NGUITools.AddChild(GetPublicGameObject().transform.parent.gameObject, pre as GameObject);
          
        }
    }

    #endregion
}
