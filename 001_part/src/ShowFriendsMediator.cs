/*
 * Handles the like and PK buttons of a friend row. A click sends StartWorshipRequest or
 * StartPkRequest through LikeCommand or PKCommand, but only when the row's matching flag is 0. The
 * answers come back as GetMainViewNotification.LIKE and PK. Statuses 900 and 902 gray the button,
 * 901 only shows a tip, and any other status is treated as success. A successful PK also stores
 * the opponent in PKContent and sends PKING with the row view.
 */
using System.Collections.Generic;

using PureMVC.Patterns;

using UnityEngine;

public class ShowFriendsMediator : BaseMediator 
{
	public static  string NAME = "ShowFriendsMediator";
	public ShowFriendsMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		UIEventListener.Get(GetShowFriendsView().likeBtn.gameObject).onClick = likeBtnHandeler;
		UIEventListener.Get(GetShowFriendsView().pkBtn.gameObject).onClick = pkBtnHandeler;
	}

	public override IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(GetMainViewNotification.LIKE, LikeHandler);
		AddToHandlerFunList(GetMainViewNotification.PK, PKHandler);
		
		
		return new List<string>(HandlerFun.Keys);
	}
	
	public ShowFriendsView GetShowFriendsView()
	{
		return this.ViewComponent as ShowFriendsView;
	}
	
	private void likeBtnHandeler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// A flag other than 0 or 1 sends no request and shows no tip.
		if(GetShowFriendsView().hasWorship == 0)
		{
			StartWorshipRequest request = new StartWorshipRequest();
			request.friendId = GetShowFriendsView().friendID;
			SendNotification(LikeCommand.Name,request);
		}
		else if(GetShowFriendsView().hasWorship == 1)
		{
			GetShowFriendsView().SetLikeBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经膜拜，不能重复膜拜!",2);
		}
		
		
		
	}
	
	private void LikeHandler(object ob)
	{
		StartWorshipResponse ans = (StartWorshipResponse)ob;
		
		// Status 901 leaves the button enabled, unlike 900, 902 and success, which all gray it
		// out.
		switch(ans.status)
		{
		case 900:
			GetShowFriendsView().SetLikeBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("不是好友!",2);
			break;
		case 901:
			CommonMesgTips.GetInstance().ShowTipsMsg("已经达到每天最高膜拜次数!",2);
			break;
		case 902:
			GetShowFriendsView().SetLikeBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经膜拜，不能重复膜拜!",2);
			break;
		default:
			GetShowFriendsView().SetLikeBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("膜拜成功!",2);
			break;
		}
	}

	private void pkBtnHandeler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		if(GetShowFriendsView().hasPk == 0)
		{
			StartPkRequest request = new StartPkRequest();
			request.friendId = GetShowFriendsView().friendID;
			SendNotification(PKCommand.Name,request);	
		}
		else if(GetShowFriendsView().hasPk == 1)
		{
			GetShowFriendsView().SetPkBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经PK过了，不能重复PK!",2);
		}	
	}
	
	private void PKHandler(object ob)
	{
		StartPkResponse ans = (StartPkResponse)ob;
		
		switch(ans.status)
		{
		case 900:
			GetShowFriendsView().SetPkBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("不是好友!",2);
			break;
		case 901:
			CommonMesgTips.GetInstance().ShowTipsMsg("已经达到每天最高PK次数!",2);
			break;
		case 902:
			GetShowFriendsView().SetPkBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经PK过了，不能重复PK!",2);
			break;
		default:
			GLogger.LogWarning("==================================开始PK");
			GetShowFriendsView().SetPkBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("发起挑战成功！快去完成你的挑战赛吧！",2);
			// PKContent is filled before PKING is sent, so it already holds the opponent when the
			// notification goes out.
			GetShowFriendsView().SendPkToFriend();
			
			SendNotification (GetMainViewNotification.PKING,this.GetShowFriendsView());
			break;
		}
	}
}
