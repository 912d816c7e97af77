/*
 * Builds one row for each entry of UserInfos friendsList in the view's grid and handles the like
 * and PK buttons on those rows. The constructor builds the list immediately, and each refresh
 * notification rebuilds it from scratch. Each click stores its row in tempShowFriendsView, and
 * LikeHandler applies the server reply to whichever row was clicked last. The view passed in must
 * be a FriendsListControl whose fields are already set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendsListControlMediator : BaseMediator {
		
	public static string NAME = "FriendsListControlMediator";
		
	/// <summary>
	/// 用于初始化好友页面中好友显示的数据
	/// </summary>
	private ShowFriendsView showFriend;
		
	/// <summary>
	/// 用于临时存储当前膜拜或则PK的好友ID
	/// </summary>
	private ShowFriendsView tempShowFriendsView;
	
	public FriendsListControlMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) {
		FreshFriendsList();
	}				
	
	// 返回当前view的实例
	public FriendsListControl GeFriendsListControl()
	{
		return ViewComponent as FriendsListControl;
	}		
	
	// 消息状态
	public override IList<string> ListNotificationInterests() {

		// Pairs notification names with handlers; the list returned is built from the keys
		// gathered in HandlerFun.
		base.AddToHandlerFunList(GetMainViewNotification.RefreshFriendList, RefreshFriendListHandler);
		base.AddToHandlerFunList(GetMainViewNotification.RefreshFriends, NewFriends);
		base.AddToHandlerFunList(GetMainViewNotification.LIKE, LikeHandler);		
		base.AddToHandlerFunList(GetMainViewNotification.DeleteFriendAfterRefreshFriendList, DeleteFriendAfterRefreshFriendListHandler);
				
		return new List<string>(HandlerFun.Keys);
	}		
		
	private void NewFriends(object ob)
	{
		FreshFriendsList();
	}
	
	/// <summary>
	/// 在好友界面删除好友后刷新界面
	/// </summary>
	/// <param name='ob'>
	/// Ob.
	/// </param>
	private void DeleteFriendAfterRefreshFriendListHandler(object ob)
	{
		FreshFriendsList();
	}		
	
	///<summary>
	///用于刷新好友列表
	///</summary>
	public void FreshFriendsList()
	{
		int friendCount = UserInfos.GetInstance().friendsList.Count;
		// Both branches clear the grid before rebuilding; only the empty-list tip differs, and it
		// is shown when there are no friends.
		if (friendCount == 0)
		{
			GeFriendsListControl().NoFriendsTips.enabled = true;
			GameUtils.ClearUIGrideList(GeFriendsListControl().Friend_Grid,GeFriendsListControl().Friend_Grid.GetComponent<UIGrid>());
		}else
		{
			GeFriendsListControl().NoFriendsTips.enabled = false;
			GameUtils.ClearUIGrideList(GeFriendsListControl().Friend_Grid,GeFriendsListControl().Friend_Grid.GetComponent<UIGrid>());
		}
		
		int i = 0;
		for(int j = 0; j < friendCount; j++)
		{
			GameObject friendDetailsPrefeb = ResManager.Load("Prefab/Test_Range_Friend/showFriendDetails");
			GameObject body = NGUITools.AddChild(GeFriendsListControl().Friend_Grid,friendDetailsPrefeb);
			showFriend =  body.GetComponent<ShowFriendsView>();
			PlayerFriendVO playerFriendVO = UserInfos.GetInstance().friendsList[j];
			//	因为数据库中好友ID太大，不方便遍历循环，所以要个偏移量
			i = j+1;
			showFriend.SetLabelValue(playerFriendVO,i);
			// The handlers are set on each row's own buttons and find the row again through the
			// button's parent.
			UIEventListener.Get(showFriend.likeBtn.gameObject).onClick = likeBtnHandeler;
			UIEventListener.Get(showFriend.pkBtn.gameObject).onClick = pkBtnHandeler;
		}
		//设置GetLabel自适应大小
		GeFriendsListControl().Friend_Grid.GetComponent<UIGrid>().repositionNow = true;
	}
		
	//膜拜按钮
	private void likeBtnHandeler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// The button must be a direct child of the row object that carries ShowFriendsView.
		tempShowFriendsView = ob.transform.parent.gameObject.GetComponent<ShowFriendsView>();		
		// A hasWorship of 0 sends the request, 1 only grays the button and shows a tip, and any
		// other value does nothing.
		if(tempShowFriendsView.hasWorship == 0)
		{
			StartWorshipRequest startWorshipRequest = new StartWorshipRequest();
			startWorshipRequest.friendId = tempShowFriendsView.friendID;
			SendNotification(LikeCommand.Name, startWorshipRequest);
		}else if(tempShowFriendsView.hasWorship == 1)
		{
			tempShowFriendsView.SetLikeBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经膜拜，不能重复膜拜!", 2f);
		}
	}		
	
	//膜拜成功后
	private void LikeHandler(object ob)
	{
		StartWorshipResponse responseResult = (StartWorshipResponse)ob;
		// Statuses 900, 901 and 902 are refusals, and any other status is taken as success; only
		// 901 leaves the button color unchanged.
		switch (responseResult.status)
		{
			case 900:
				tempShowFriendsView.SetLikeBtnSpriteColorToGray();
				CommonMesgTips.GetInstance().ShowTipsMsg("不是好友!", 2f);
			break;
			case 901:
				CommonMesgTips.GetInstance().ShowTipsMsg("已经达到每天最高膜拜次数!", 2f);
			break;
			case 902:
				tempShowFriendsView.SetLikeBtnSpriteColorToGray();
				CommonMesgTips.GetInstance().ShowTipsMsg("已经膜拜，不能重复膜拜!", 2f);
			break;
			default:
				// On success both the stored friend data in UserInfos and the clicked row are
				// marked, so the two agree.
				RefreshHasWorsh(responseResult);
				tempShowFriendsView.hasWorship = 1;
				tempShowFriendsView.SetLikeBtnSpriteColorToGray();
				CommonMesgTips.GetInstance().ShowTipsMsg("膜拜成功!", 2f);
				break;
		}
	}
	
	//PK按钮
	private void pkBtnHandeler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		tempShowFriendsView = ob.transform.parent.gameObject.GetComponent<ShowFriendsView>();
		if(tempShowFriendsView.hasPk == 0)
		{//向服务器发送PK信息的时候才保存ID
			// canNotPk defaults to 1, so a pkStatus of 1 means the daily limit is reached and no
			// challenge is sent.
			if(UserInfos.GetInstance().pkStatus == GeFriendsListControl().canNotPk)
			{
				CommonMesgTips.GetInstance().ShowTipsMsg("已经达到每天最高PK次数!", 2f);
			}else
			{
				// The challenge state is kept in PKContent, and PKING is then sent with the view
				// itself as its body.
				PKContent.GetInstance().isPK = true;
				CommonMesgTips.GetInstance().ShowTipsMsg("发起挑战成功！快去完成你的挑战赛吧！", 2f);
				PKContent.GetInstance().friendId = tempShowFriendsView.friendID;
				tempShowFriendsView.SendPkToFriend();
				SendNotification(GetMainViewNotification.PKING, GeFriendsListControl());
			}
		}else if(tempShowFriendsView.hasPk == 1)
		{
			tempShowFriendsView.SetPkBtnSpriteColorToGray();
			CommonMesgTips.GetInstance().ShowTipsMsg("已经PK过了，不能重复PK!", 2f);
		}
	}

	//对于选择好友PK，在发送PK的时候刷新pk状态
	private void RefreshHasPk(StartPkResponse result)
	{
		int Count = UserInfos.GetInstance().friendsList.Count;
		for(int i = 0; i < Count; i++)
		{
			PlayerFriendVO playerFriendVO= UserInfos.GetInstance().friendsList[i];
			if(playerFriendVO.friendId == result.id)
			{
				playerFriendVO.hasPK = 1;
			}
		}
	}

	// 更改具有的膜拜状态
	private void RefreshHasWorsh(StartWorshipResponse result)
	{
		// Marks every entry whose friendId matches the reply's id, because the loop does not stop
		// at the first match.
		int Count = UserInfos.GetInstance().friendsList.Count;
		for(int i = 0; i < Count; i++)
		{
			PlayerFriendVO playerFriendVO= UserInfos.GetInstance().friendsList[i];
			if(playerFriendVO.friendId == result.id)
			{
				playerFriendVO.hasWorship = 1;
				GLogger.LogError("33333333333333333333333333333333333333333333333333");
			}
		}
	}
		
	/**=========== 刷新列表 =============**/
	private void RefreshFriendListHandler(object value)
	{
		FreshFriendsList();
	}
}
