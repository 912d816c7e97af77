/*
 * Requests the friend ranking once the list control registers this mediator, and rebuilds the list
 * on four notifications. Only SendRefreshRangeList carries a PlayerRankingResponse, whose
 * RankingResult replaces UserInfos.tempResultList before the rebuild. The other three redraw from
 * the stored list. Clicking the rule sprite pops up the award rules panel.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class RangeListControlMediator : BaseMediator
{
	public static new string NAME = "RangeListControlMediator";
	public RangeListControlMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		#region Listen Event
		UIEventListener.Get (GeRangeListControl().rule.gameObject).onClick = ShowAwardRule;
		// The request is sent empty through FriendAndRangeCommand right after the click is bound.
		PlayerRankingRequest para = new PlayerRankingRequest();
        GLogger.LogWarning("*******************************************************************刷新好友排行列表");
		SendNotification(FriendAndRangeCommand.Name,para);
		#endregion
        
	}

	public RangeListControl GeRangeListControl()
	{
		return (RangeListControl)ViewComponent;
	}

	public override IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(GetMainViewNotification.RefreshRangeList, RefreshRangeListHandler);
		AddToHandlerFunList(GetMainViewNotification.SendRefreshRangeList, RefreshRangeHandler);
		AddToHandlerFunList(GetMainViewNotification.RefuseApplyFriendRequest, RefuseApplyFriendRequestHandler);
		AddToHandlerFunList(GetMainViewNotification.HasFriendToRefreshRangeList, HasFriendToRefreshRangeListHandler);
		return new List<string>(HandlerFun.Keys);
	}
	void RefreshRangeListHandler(object value)
	{
		GeRangeListControl().FreshRangeScore();
	}
	void RefreshRangeHandler(object value)
	{
		// Read with as, so the body must be a PlayerRankingResponse. The stored list is replaced
		// before FreshRangeScore reads it.
		PlayerRankingResponse response = value as PlayerRankingResponse;
		UserInfos.GetInstance().tempResultList = response.RankingResult;
		GeRangeListControl().FreshRangeScore();
	}
	private void ShowAwardRule(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// The panel is added as a child of the list control and shown through PopupComponent.
		GameObject awardob = ResManager.Load("Prefab/Main/AwardRule");
		awardob = NGUITools.AddChild (GeRangeListControl().gameObject, awardob);
		AwardRule awardRule=awardob.GetComponent<AwardRule>();
		GameUtils.PopupComponent (awardob,null,false);
	}
	void HasFriendToRefreshRangeListHandler(object value)
	{
		GeRangeListControl().FreshRangeScore();
	}
	void RefuseApplyFriendRequestHandler(object value)
	{
		GeRangeListControl().FreshRangeScore();
	}
}
