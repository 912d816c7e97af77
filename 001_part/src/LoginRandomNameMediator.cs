/*
 * Handles the new-player nickname dialog. A click on its login button checks the typed name and
 * sends it; the reply either reports a taken name or records the new player and sends the player
 * login.
 */
using System.Collections.Generic;
using UnityEngine;

// 用户昵称Mediator
public class LoginRandomNameMediator : BaseMediator {
	// Mediator的名字
	public static new string NAME = "LoginRandomMediator";
	//构造函数
	public LoginRandomNameMediator(string mediatorName, object viewComponent)
		 : base(mediatorName, viewComponent) {
		UIEventListener.Get(GetLoginRandomView().login.gameObject).onClick = LoginClickHandlers;
	}
	//得到LoginRanduomNameView
	public LoginRandomNameView GetLoginRandomView() {
		return ViewComponent as LoginRandomNameView;
	}
	//执行命令时监听的方法
	public override IList<string> ListNotificationInterests() {
		AddToHandlerFunList(LoginNotification.LoginRandom, LoginHandler);
		return new List<string>(HandlerFun.Keys);
	}
	//登录信息处理
	private void LoginClickHandlers(GameObject gb) {
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		 // The checks run in order: an empty name first, then the filter list, where a true result
		 // from NameFilter rejects the name. Only a name that passes both is sent.
		 if (GetLoginRandomView().GetInputName().Length == 0) {
			  CommonMesgTips.GetInstance().ShowTipsMsg("角色昵称不能为空，请输入1～6为用户名!",2);
		 } else if(ValidateManage.GetInstance().NameFilter(GetLoginRandomView().nameFilters,GetLoginRandomView().GetInputName())) {
			  CommonMesgTips.GetInstance().ShowTipsMsg("非法字符！",2);
		 }
         else {
             SendNotification(LoginRandomCommand.Name, GetLoginRandomView().GetInputName ());
          }
	}
	//发送合法昵称信息判断
	private void LoginHandler(object value) {
		LoginRandomRes result = (LoginRandomRes)value;
		if(result.status == (int)ResponseStatus.RANDOM_NAME_USED) {
			CommonMesgTips.GetInstance().ShowTipsMsg("昵称已被使用!", 2f);
		} else {
			// Any status other than RANDOM_NAME_USED counts as success and flags the player as new
			// and on first login.
			UserInfos.GetInstance().playersId = result.playerId;
			TempValue.GetInstance().isFirstLogin = true;
			UserInfos.GetInstance().isNewPlayer = true;
			SendNotification(PlayerLoginCommand.Name, result);
		}
	}
}
