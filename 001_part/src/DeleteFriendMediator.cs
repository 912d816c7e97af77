/*
 * Mediator for the DeleteFriend dialog. It wires the two buttons, sends a DelFriendCommand on
 * confirm, and handles the DelFriend notification that carries the server reply. On success it
 * updates the local friend and ranking lists and notifies the other views, then closes the dialog.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;

public class DeleteFriendMediator : BaseMediator
{
    public static string NAME = "DeleteFriendMediator";

    /// <summary>
    /// Wires the buttons in the constructor, so the view's no and yes must already be filled when
    /// the mediator is created.
    /// </summary>
    public DeleteFriendMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        UIEventListener.Get(GetDeleteFriend().no.gameObject).onClick = No;
        UIEventListener.Get(GetDeleteFriend().yes.gameObject).onClick = Yes;
    }

    public DeleteFriend GetDeleteFriend()
    {
        return ViewComponent as DeleteFriend;
    }

    public override IList<string> ListNotificationInterests()
    {
        // Registers the handler in HandlerFun and returns its keys, so the notifications of
        // interest are exactly those added here.
        AddToHandlerFunList(GetMainViewNotification.DelFriend, DelFriendResultHandler);

        return new List<string>(HandlerFun.Keys);
    }

    /// <summary>
    /// 点击取消删除好友操作
    /// </summary>
    /// <param name="ob"></param>
    private void No(GameObject ob)
    {
        GetDeleteFriend().DestroySelf();
    }

    /// <summary>
    /// 点击确认删除好友操作
    /// </summary>
    /// <param name="ob"></param>
    private void Yes(GameObject ob)
    {
        // Only sends the request; the dialog stays open until DelFriendResultHandler receives the
        // reply.
        DelFriendRequest request = new DelFriendRequest();
        request.friendId = GetDeleteFriend().GetFriendId();
        SendNotification(DelFriendCommand.Name, request);
    }

    /// <summary>
    /// 删除好友返回消息
    /// </summary>
    /// <param name="ob"></param>
    private void DelFriendResultHandler(System.Object ob)
    {
        DelFriendResponse result = ob as DelFriendResponse;

        // On status 803 the handler only logs a warning and leaves the dialog and both lists
        // unchanged.
        if (result.status == 803)
        {
            GLogger.LogWarning("好友不存在！");
        }
        else
        {
            RefreshFriendList(result.friendId);
            SendNotification(GetMainViewNotification.RefreshFriendList, GetDeleteFriend());

            RefreshRangeList_IsFriendStatus(1);
            SendNotification(GetMainViewNotification.RefreshRangeList, GetDeleteFriend());

            // Unity destroys the object at the end of the frame, so the view is still usable as
            // the body of the next notification.
            GetDeleteFriend().DestroySelf();
            SendNotification(GetMainViewNotification.DeleteSeeFriendView, GetDeleteFriend());
        }
    }

    /// <summary>
    /// 刷新好友列表
    /// </summary>
    /// <param name="_friendId"></param>
    private void RefreshFriendList(long _friendId)
    {
        int index = UserInfos.GetInstance().friendsList.Count;

        // Walks the list backwards so removing an entry does not skip the next one, and removes
        // every entry with that friend id.
        for (int i = index - 1; i >= 0; i--)
        {
            if (UserInfos.GetInstance().friendsList[i].friendId == _friendId)
            {
                UserInfos.GetInstance().friendsList.Remove(UserInfos.GetInstance().friendsList[i]);
            }
        }

    }

    /// <summary>
    /// 操作完删除好友之后,同时更新排行榜中还有没有之前是好友的玩家显示
    /// 改变排行榜显示中的文字显示
    /// </summary>
    /// <param name="type"></param>
    private void RefreshRangeList_IsFriendStatus(byte type)
    {
        int index = UserInfos.GetInstance().tempResultList.Count;

        for (int i = 0; i < index; i++)
        {
            // Matches against the view's friendId, not the id in the reply, and writes the given
            // type into isFriend.
            if (UserInfos.GetInstance().tempResultList[i].playerId == GetDeleteFriend().friendId)
            {
                UserInfos.GetInstance().tempResultList[i].isFriend = type;
            }
        }

        //用于操作删除好友之后，对于此排行榜中玩家显示的内容
        SendNotification(GetMainViewNotification.HasFriendToRefreshRangeList, GetDeleteFriend());
    }
}
