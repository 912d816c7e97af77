/*
 * Runs the login chain for the login screen, starting as soon as the mediator is constructed. On
 * the three carrier platforms the platform SDK login is launched with LocalLogin as its callback;
 * elsewhere LocalLogin runs at once. The account reply stores the user and reconnect ids and asks
 * for the player. The player reply either logs the existing player in or opens the name dialog for
 * a new one. The player-login reply stores the user data and moves to the start scene once XML
 * parsing is done, and TeldaLorRegisterUser offers a separate HTTP registration that sends its own
 * login.
 */
using System.Collections.Generic;
using UnityEngine;
// 登陆界面Mediator
public class LoginMediator : BaseMediator {
	// Mediator的名字
	public static new string NAME = "LoginMediator";
	//构造函数
	public LoginMediator(string mediatorName, object viewComponent)
		: base(mediatorName, viewComponent) {
		LoginClickHandler();
	}
	//得到LoginView
	public LoginView GetLoginView() {
		return ViewComponent as LoginView;
	}
	//执行命令时监听的的方法
	public override IList<string> ListNotificationInterests() {
		AddToHandlerFunList(LoginNotification.Login, LoginHandler);
		AddToHandlerFunList(LoginNotification.LOGIN_GET_PLAERY_1, GetPlayerResponseHandler);
		AddToHandlerFunList(LoginNotification.PlayerLogin, PlayerLoginHandler);
		return new List<string>(HandlerFun.Keys);
	}
	//登录信息        
	private void LoginClickHandler() {
		if (CheckPlatform.IsMobilePlatform()) {
			PlatformLogin.GetInstance().CurrentSDKLoginFinishCallBack = LocalLogin;
			PlatformLogin.GetInstance().SDKLogin();
		}else if (CheckPlatform.IsTelecomPlatform()) {
			PlatformLogin.GetInstance ().CurrentSDKLoginFinishCallBack = LocalLogin;
			PlatformLogin.GetInstance().SDKLogin();
		}else if (CheckPlatform.IsUnicomPlatform()) {
			PlatformLogin.GetInstance().CurrentSDKLoginFinishCallBack = LocalLogin;
			PlatformLogin.GetInstance().SDKLogin();
		} else {
			LocalLogin(true);
		}
	}

	// 本地登陆
	private void LocalLogin(bool temp) {
		Login Login = new Login();
		Login.userPwd = GetLoginView().GetInputPwd();
		UserInfos.GetInstance().userPwd = GetLoginView().GetInputPwd();
		if (PlatformUserInfos.GetInstance().isPlatformLogin) {
			Login.userName = PlatformUserInfos.GetInstance().platformId;
		} else {
			Login.userName = SystemInfo.deviceUniqueIdentifier;
		}
		GLogger.LogError("======================================================设备号: " + Login.userName);
		Login.deviceTypeNo = SystemInfo.deviceModel;     //设备型号
		Login.deviceID = SystemInfo.deviceUniqueIdentifier;//设备唯一编号
		Login.deviceSys = SystemInfo.operatingSystem;    //设备操作系统
		UserInfos.GetInstance().userAccount = GetLoginView().GetInputName ();
		SendNotification(LoginCommand.Name, Login);
	}

	//返回登录信息
	private void LoginHandler(object value) {
		GLogger.Log("=====================登陆成功");
		LoginRes LoginRes = (LoginRes)value;
		LoginResponseResult(LoginRes);
		SendGetPlayerRequestToServer();
		PublicGameObject.pgo.sendToSever();
	}
	//将服务器的数据保存到本地
	private void LoginResponseResult(LoginRes result) {
		UserInfos.GetInstance().userId = result.uid;
		UserInfos.GetInstance().reconnectId = result.reconnectId;
	}
	//发送获取玩家信息的请求
	private void SendGetPlayerRequestToServer() {
		GetPlayer request = new GetPlayer();
		request.serverId = 1;
		request.channelId = 11;
		GLogger.Log("=====================发送消息，获取账户信息，判断是否第一次注册");
		SendNotification(GetPlayerCommand.Name, request);
	}

	//获取玩家信息返回结果的处理方法
	private void GetPlayerResponseHandler(object value) {
		GetPlayerRes result = (GetPlayerRes)value;
		// A positive player id means the account already has a player; 0 or below opens the name
		// dialog instead.
		if (result.playerId > 0) {
			
			LoginInGame (result);
		}
		else {
			CreatNewPlayer ();
		}
	}
	//直接登录
	private void LoginInGame(GetPlayerRes result) {
		UserInfos.GetInstance().playersId = result.playerId;
		if (UserInfos.GetInstance().playersId == result.playerId) {
			SendNotification(PlayerLoginCommand.Name, result);
		}
	}
	//创建新玩家
	private void CreatNewPlayer() {
		GameObject box = NGUITools.AddChild(GetLoginView().root, ResManager.Load("Prefab/RandomName/NameDialoge"));
		GameUtils.PopupComponent(box, null, false, 1000);
		// The login panel is hidden while the name dialog is up.
		GetLoginView().panel.SetActive(false);
	}
	//角色登录返回结果的处理
	private void PlayerLoginHandler(object value) {
		PlayerLoginRes result = (PlayerLoginRes)value;
		// Only the two listed failures show a tip; every other status is treated as success.
		switch (result.status) {
		case (int)ResponseStatus.PLAYER_LOGIN_FAILED:
			CommonMesgTips.GetInstance().ShowTipsMsg("角色登陆错误!", 2f);
			break;

		case (int)ResponseStatus.FOURTH_REQUEST_PLAYER_ID_FAILD:
			CommonMesgTips.GetInstance().ShowTipsMsg("角色Id验证错误!", 2f);
			break;

		default:
			UserInfoManage.GetInstance().SetUserData(result);
			ToGameStartView ();
			break;
		}
	}
	//数据解析全部完成后跳转到首页
	private void ToGameStartView() {
		// If parsing is unfinished, this method registers itself as the parser's finish callback,
		// replacing any callback already set. It then runs again and changes scene once parsing
		// completes.
		if (ParseXMLManager.GetInstance().allFinish) {
			UserInfos.GetInstance().IsShowSiginIn = true;
			ChangeScene.GetInstance().Next("LoginStart");
		} else {
			ParseXMLManager.GetInstance().finishCallBack = ToGameStartView;
		}
    }
    //平台注册用户
    public void TeldaLorRegisterUser() {
        // Stores the device id and app key on the view before the HTTP call, because
        // JudgeTeldaLorUser compares the returned device against this stored value.
        GetLoginView().deviceName = SystemInfo.deviceUniqueIdentifier;
        GetLoginView().appkey = "teldaLor";
        HttpLogin.GetInstance().checkLogin = JudgeTeldaLorUser;
        HttpLogin.GetInstance().SingInPressed(GetLoginView().deviceName, GetLoginView().appkey);
    }
    //判断是否是登录的平台用户
    private void JudgeTeldaLorUser(string _device, string _appkey, int userId, string nickName) {
        GetLoginView().SetTeldaLorRegisterUser(_device, _appkey, userId, nickName);
        // The login is sent only when the reply matches the device stored by TeldaLorRegisterUser.
        if (GetLoginView().deviceName == _device) {
            Login login = new Login();
            // The HTTP user id becomes the account name and the app key becomes the password.
            login.userName = userId.ToString();
            login.userPwd = _appkey;
            SendNotification(LoginCommand.Name, login);
        }
    }
}
