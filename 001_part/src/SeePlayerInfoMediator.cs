/*
 * Mediator for the player-info popup opened from the friend list or the ranking list. Its one
 * button either opens a DeleteFriend child for a listed friend or sends an add-friend request from
 * the ranking list. After sending, it hides the button and updates that player's rows in
 * UserInfos.tempResultList. It also shows tips for the add-friend reply and destroys the view on a
 * delete notification. On a friend acceptance from mail, it refreshes the friend list and the
 * ranking row's friend flag.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class SeePlayerInfoMediator : BaseMediator
{
	public static new string NAME = "SeePlayerInfoMediator";
	
	public SeePlayerInfoMediator (string mediatorName,object viewComponent) : base(mediatorName, viewComponent)
	{
		// The click handler is hooked only if the button is active at construction; a button
		// activated later gets no handler from here.
		if (GetSeePlayerInfoView ().btn.activeSelf) 
		{
			UIEventListener.Get (GetSeePlayerInfoView ().btn).onClick = ClickHandeler;
        }
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(GetMainViewNotification.AddFriendView, AddResultHandler);
        AddToHandlerFunList(GetMainViewNotification.DeleteSeeFriendView, DeleteSelfHandler);
        AddToHandlerFunList(GetMainViewNotification.RefreshFirendListFromMails, RefreshFirendListFromMail);

        return new List<string>(HandlerFun.Keys);
    }
	
	public SeePlayerInfoView GetSeePlayerInfoView()
    {
		return ViewComponent as SeePlayerInfoView;
    }
	
	/// <summary>
	/// Both checks run on each click. Which one acts depends on isFriendList and isRangeList on the
	/// view, and if both are set, both actions happen.
	/// </summary>
	void ClickHandeler(GameObject ob)
    {
        //查看好友时发送删除好友请求
        SendToServerIsDeleteFriend();
        //发送申请好友请求        
        SendToServerIsAddFriend();
    }

    //当点击删除操作时，发送提示给服务器
    void SendToServerIsDeleteFriend()
    {
        if (GetSeePlayerInfoView().isFriendList)
        {
            GLogger.LogWarning("=================================发送删除好友信息＝＝＝＝＝＝＝＝＝＝＝");
            // The DeleteFriend prefab is parented to this view and given the friend's name and id;
            // no request is sent from this method.
            GameObject deleteFriendObj = NGUITools.AddChild(this.GetSeePlayerInfoView().gameObject, ResManager.Load("Prefab/Friend/DeleteFriend"));
            DeleteFriend deleteFriend = deleteFriendObj.GetComponent<DeleteFriend>();
            deleteFriend.SetFriendNameAndId(this.GetSeePlayerInfoView().friendName, GetSeePlayerInfoView().friendId);
        }
    }

    //删除场景中查看好友操作
    void DeleteSelfHandler(object ob)
    {
        GetSeePlayerInfoView().DestroySelf();
    }

    //刷新好友列表
    void RefreshFriendList(long _friendId)
    {
        int offDataIndex = UserInfos.GetInstance().friendsList.Count;
        for(int i = offDataIndex - 1; i >= 0; i--)
        {
            if (UserInfos.GetInstance().friendsList[i].friendId == _friendId)
            {
                UserInfos.GetInstance().friendsList.Remove(UserInfos.GetInstance().friendsList[i]);
            }
        }
    }

    //发送申请好友信息
    void SendToServerIsAddFriend()
    {
        if (GetSeePlayerInfoView().isRangeList)
        {
            if (!GetSeePlayerInfoView().isFriend)
            {
                // Proceeds only while rankingIsFriend is 1. Setting it to 0 after sending keeps a
                // second click from sending again.
                if (GetSeePlayerInfoView().rankingIsFriend == 1) 
                {
                    // The request is refused only when the list is strictly larger than
                    // currentFriendCount: with a limit of 20, a list of 20 still sends and a list
                    // of 21 is refused.
                    if (UserInfos.GetInstance().friendsList.Count > UserInfos.GetInstance().currentFriendCount)
                    {
                        CommonMesgTips.GetInstance().ShowTipsMsg("申请失败！您的好友数量已达上限", 2f);
                    }
                    else
                    {
                        ApplyFriendRequest vo = new ApplyFriendRequest();
                        vo.friendId = GetSeePlayerInfoView().friendId;
                        SendNotification(AddFriendsCommand.Name, vo);

                        GetSeePlayerInfoView().HideBtn();
                        GetSeePlayerInfoView().rankingIsFriend = 0;

                        //申请加好友成功后，刷新排行榜列表中将对应玩家的加好友状态改为0
                        int dataCounts = UserInfos.GetInstance().tempResultList.Count;
                        // Every ranking row with the viewed player's id gets addState 0. Then
                        // HasFriendToRefreshRangeList is sent with the view as body.
                        for (int i = 0; i < dataCounts; i++)
                        {
                            if (UserInfos.GetInstance().tempResultList[i].playerId == GetSeePlayerInfoView().friendId)
                            {
                                UserInfos.GetInstance().tempResultList[i].addState = 0;
                            }
                        }

                        SendNotification(GetMainViewNotification.HasFriendToRefreshRangeList, GetSeePlayerInfoView());

                    }//else
                }//if
            }//if
        }//if
    }
    //申请加好友返回的状态
    void AddResultHandler(object ob)
    {
        ApplyFriendResponse vo = ob as ApplyFriendResponse;
        // Statuses 800, 801 and 802 each show a tip, while 0 only resets rankingIsFriend and logs.
        // Any other status is ignored.
        switch (vo.status)
        {
            case 800:
                CommonMesgTips.GetInstance().ShowTipsMsg("角色不存在!", 2f);
                break;
            case 801:
                CommonMesgTips.GetInstance().ShowTipsMsg("已经是好友!", 2f);
                break;
            case 802:
                CommonMesgTips.GetInstance().ShowTipsMsg("查询的是自己!", 2f);
                break;
            case 0:
                GetSeePlayerInfoView().rankingIsFriend = 0;
                GLogger.LogWarning("=======好友返回状态好友返回状态好友返回状态好友返回状态好友返回状态好友返回状态好友返回状态");
                break;
        }
    }
    //当别人同意添加好友时，将已经查看的好友加入好友列表
    void RefreshFirendListFromMail(object ob)
    {
        //发送加好友信息
        SendNotification(GetMainViewNotification.RefreshFriendList, GetSeePlayerInfoView());
        //刷新当前玩家在查看玩家的信息界面     
        RefreshRangeList_IsFriendStatus(0);
        // The view itself is marked as a friend only after the ranking rows were updated and the
        // refresh was sent.
        GetSeePlayerInfoView().isFriend = true;
        GetSeePlayerInfoView().IsFriend();
    }

    //刷新排行榜中当前查看的玩家是否为好友的状态
    void RefreshRangeList_IsFriendStatus(byte type)
    {
        // Writes type into isFriend on every row that matches the viewed player's id. It sends
        // HasFriendToRefreshRangeList even when no row matched.
        int dataCounts = UserInfos.GetInstance().tempResultList.Count;
        for (int i = 0; i < dataCounts; i++)
        {
            if (UserInfos.GetInstance().tempResultList[i].playerId == GetSeePlayerInfoView().friendId)
            {
                UserInfos.GetInstance().tempResultList[i].isFriend = type;
            }
        }
        SendNotification(GetMainViewNotification.HasFriendToRefreshRangeList, GetSeePlayerInfoView());
    }
}
