/*
 * Mediator for the friend info view; its add button sends an add-friend request for the shown
 * friend and then marks the view as applied.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class FriendInfoMediator: BaseMediator
{
    public static string NAME = "FriendInfoMediator";

    public FriendInfoMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // The click listener is bound once, when the mediator is built, so the view must already
        // have addBtn set.
        UIEventListener.Get(GetFriendInfoView().addBtn.gameObject).onClick = AddHandeler;
    }

    public override IList<string> ListNotificationInterests()
    {
        // Interests are whatever keys the HandlerFun table currently holds.
        List<string> ret = new List<string>(HandlerFun.Keys);
        return ret;
    }

    public FriendInfo GetFriendInfoView()
    {
        return ViewComponent as FriendInfo;
    }

    /// <summary>
    /// The icon is switched right after the notification is sent, without waiting for any reply.
    /// </summary>
    private void AddHandeler(GameObject ob)
    {
        ApplyFriendRequest requestInfo = new ApplyFriendRequest();
        requestInfo.friendId = GetFriendInfoView().friendId;
        GLogger.LogError("**************************************************添加好友!!!!!!!!!!");
        SendNotification(AddFriendsCommand.Name, requestInfo);
        GetFriendInfoView().SetHasApplyIcon();
    }

}
