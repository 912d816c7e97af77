/*
 * Drives the start-game screen. The constructor wires the view's start button to a click handler,
 * which either loads the next scene at once or, after enough car deaths, opens a pay-guide tip
 * whose callback loads the scene. Two notifications are handled through the base class's handler
 * table. A game response either sends a reconnect request or proceeds to the game, and the
 * reconnect response clears the heartbeat pause flag and stores the new reconnect id. Shared state
 * lives in singletons such as CarConfig, GuidePayManage and UserInfos.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// GamMediator
/// 用于开始游戏界面
/// </summary>
public class GamMediator : BaseMediator
{
    /// <summary>
    /// GameView uses this name both to register and to remove this mediator; new hides the base
    /// class's NAME.
    /// </summary>
    public static new string NAME = "GamMediator";

    public GamMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        // startGameBtn must already be set on the view; GameView fills it in Awake, before it
        // constructs this mediator in Start.
        UIEventListener.Get(GetGameView().startGameBtn.gameObject).onClick = StartClickHandler;
    }

    /// <summary>
    /// 获取GameView
    /// </summary>
    /// <returns>GameView</returns>
    public GameView GetGameView()
    {
        return ViewComponent as GameView;
    }

    #region cover pureMVC methods

    /// <summary>
    /// 监听的广播消息
    /// <returns>
    ///  List<string> 
    /// </returns>
    public override IList<string> ListNotificationInterests()
    {
        // Each AddToHandlerFunList call stores a notification-to-handler pair in HandlerFun, and
        // the returned list is built from its keys, so the interests match the registered
        // handlers.
        AddToHandlerFunList(LoginNotification.UserReconnect, ReconnectHandler);
        AddToHandlerFunList(GameNotification.Game, gameHandler);
        return new List<string>(HandlerFun.Keys);
    }

    #endregion

    #region private methods
    /// <summary>
    /// 进入主菜单处理事件
    /// </summary>
    /// <param name="gb"></param>
    void StartClickHandler(GameObject gb)
    {
        // Passing any of the three platform checks skips the pay-guide check and loads the next
        // scene directly.
        if (CheckPlatform.IsMobilePlatform() ||
            CheckPlatform.IsTelecomPlatform() ||
            CheckPlatform.IsUnicomPlatform())
        {
            GetGameView().LoadNextScene();
        }
        else
        {
            CheckIsShowGuidePay_OriginalRoleOrCar();
        }
    }

    void CheckIsShowGuidePay_OriginalRoleOrCar()
    {
        GLogger.LogError(">>>>>>>>>没有死亡次数>>>>>>>>>>>>>>> " + CarConfig.GetInstance().carDeathTimes);
        // A tip is considered only at three or more recorded deaths. With both bodies original,
        // Random.Range(1, 3) on ints excludes the upper bound, so it picks tip 1 or tip 2.
        if (CarConfig.GetInstance().carDeathTimes >= 3)
        {
            CheckIsOriginalBody();
            if (GuidePayManage.GetInstance().isOriginalCar &&
                GuidePayManage.GetInstance().isOriginalRole)
            {
                OpenTips(Random.Range(1, 3));
            }
            else if (GuidePayManage.GetInstance().isOriginalCar) { OpenTips(1); }
            else if (GuidePayManage.GetInstance().isOriginalRole) { OpenTips(2); }
            else { GetGameView().LoadNextScene(); }
            // The counter is reset whichever branch ran, so another three deaths are needed before
            // the next tip.
            CarConfig.GetInstance().carDeathTimes = 0;
        }
        else
        {
            GetGameView().LoadNextScene();
        }
    }

    void CheckIsOriginalBody()
    {
        // Only the text before the first underscore is compared: a carIcon of "Car1_a" yields
        // "Car1" and marks the car as original. A non-original car or driver also zeroes
        // carDeathTimes.
        string[] roleArr = CarConfig.GetInstance().driverIcon.Split('_');
        string[] carArr = CarConfig.GetInstance().carIcon.Split('_');
        if (carArr[0] == "Car1") { GuidePayManage.GetInstance().isOriginalCar = true; }
        else { GuidePayManage.GetInstance().isOriginalCar = false; CarConfig.GetInstance().carDeathTimes = 0; }
        if (roleArr[0] == "Driver1") { GuidePayManage.GetInstance().isOriginalRole = true; }
        else { GuidePayManage.GetInstance().isOriginalRole = false; CarConfig.GetInstance().carDeathTimes = 0; }
    }

    public void OpenTips(int tips)
    {
        // Values other than 1 and 2 leave specialUI and the label unchanged, but the tip view is
        // still created.
        switch (tips)
        {
            case 1: GuidePayManage.GetInstance().specialUI = SpecialUI.CarUI; break;
            case 2: GuidePayManage.GetInstance().specialUI = SpecialUI.RoleUI; break;
        }
        GameObject gb = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("MainMenu"), Object.Instantiate(Resources.Load("Prefab/Game/GuidePaying")) as GameObject);
        GuidePayNewView view = gb.GetComponent<GuidePayNewView>();
        // Whenever the tip view invokes this callback, the game proceeds to the next scene.
        view.guidePayTipCallBack = GoToGame;

        switch (tips)
        {
            case 1:
                view.SetLabelValue("您当前使用的车体，不足以面对游戏中的困难，不妨[F5DA41]换一辆车[-]试一试？", SpecialUI.CarUI);
                break;
            case 2:
                view.SetLabelValue("您当前使用的角色是唯一一个没有技能的角色，不妨[F5DA41]换一个角色[-]试一试？", SpecialUI.RoleUI);
                break;
        }
    }

    void gameHandler(object value)
    {
        GameRes mess = value as GameRes;
        // A PLAYER_HAS_CONNECT status pauses heartbeats and sends a reconnect request instead of
        // entering the game; ReconnectHandler later clears the pause flag.
        if (mess.status == (int)ResponseStatus.PLAYER_HAS_CONNECT)
        {            
            UserInfos.GetInstance().isStopSendHeart = true;
            GLogger.LogError("==================================================================在    开始游戏   界面发送一次重连信息！！！！！！！！！！");
            CommonMesgTips.GetInstance().ShowTipsMsg("正在尝试连接...",2);
            // Host and port are set before the command is sent, so the reconnect targets the
            // configured server.
            NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
            UserReconnectRequest request = new UserReconnectRequest();
            SendNotification(ReconnectCommand.Name, request);
        }
        else
        {
            GoToGame();
        }
    }

    void GoToGame(){
        GetGameView().LoadNextScene();
    }

    void ReconnectHandler(object ob)
    {
        UserReconnectResponse response = ob as UserReconnectResponse;
        UserInfos.GetInstance().isStopSendHeart = false;
        UserInfos.GetInstance().isReConnect = false;
        UserInfos.GetInstance().reconnectId = response.reconnectId;
        CommonMesgTips.GetInstance().ShowTipsMsg("已经连接到服务器!", 2);
    }

    #endregion

}
