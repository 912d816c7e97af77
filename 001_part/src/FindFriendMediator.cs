/*
 * Connects the friend-search popup to PureMVC commands. Button clicks become request notifications
 * for search, apply and random recommendations. Response notifications update the view and the
 * cached recommendation rows in UserInfos. The constructor requests recommendations and binds four
 * buttons right away, so the view's fields must already be filled; FindFriendView fills them in
 * Awake and builds this mediator in Start. playerId carries the id from the last successful search
 * into the apply request and into the row updates that follow an apply or a mail refresh.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using PureMVC.Patterns;

public class FindFriendMediator : BaseMediator {

    public static string NAME = "FindFriendMediator";

    /// <summary>
    /// Stays 0 until a search returns RIGHT; AddHandeler sends it as friendId, and both row-refresh
    /// methods match cached rows against it.
    /// </summary>
    private long playerId = 0;

    /// <summary>
    /// Codes compared with GetNickNameResponse.erroCode and ApplyFriendResponse.status; RIGHT (0)
    /// is success.
    /// </summary>
    private enum FindPlayerErrorInfo
    { 
        PLAYER_NOT_EXISTS_ERROR = 800, //角色不存在
        HAS_BEEN_FRIEND_ERROR = 801, //已经是好友
        SELF_SEARCH_ERROR = 802, //查询的是自己
        PLAYER_ADD_WAIT_REPLAY = 804, //好友申请已发起请等待
        RFRIEND_MAX = 805, //好友已达上限
        PLAYER_ADD_WAITED_REPLAY = 806, //对方已经申请添加您为好友，可再同意对方邀请
        RIGHT = 0
    }

    /// <summary>
    /// Each handler is assigned with =, so it replaces any earlier onClick delegate on that button
    /// rather than adding to it.
    /// </summary>
    public FindFriendMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        ShowRecommandFriendList();
        UIEventListener.Get(GetFindFriendView().closeBtn.gameObject).onClick = CloseHandeler;
        UIEventListener.Get(GetFindFriendView().findBtn.gameObject).onClick = FindHandeler;
        UIEventListener.Get(GetFindFriendView().addBtn.gameObject).onClick = AddHandeler;
        UIEventListener.Get(GetFindFriendView().nextFriendListBtn.gameObject).onClick = ChangeFriendList;
    }

    #region BaseMeidator
    /// <summary>
    /// The returned interests are the keys of HandlerFun as they stand after these four
    /// AddToHandlerFunList calls.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        this.AddToHandlerFunList(GetMainViewNotification.FindFriendView, FindResultHandler);
        this.AddToHandlerFunList(GetMainViewNotification.AddFriendView, AddResultHandler);
        this.AddToHandlerFunList(GetMainViewNotification.RefreshFirendListFromMails, RefreshFirendListFromMail);
        this.AddToHandlerFunList(GetMainViewNotification.RandomReferResponses, RefreshRecommandFirendList);
        return new List<string>(HandlerFun.Keys);
    }

    #endregion

    #region viewComponent
    public FindFriendView GetFindFriendView()
    {
        return ViewComponent as FindFriendView;
    }

    #endregion

    #region 自定义View
    /// <summary>
    /// Unregisters the popup from GameUtils and then destroys it. Destroying the view runs
    /// FindFriendView.OnDestroy, which removes this mediator from the facade.
    /// </summary>
    private void CloseHandeler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GameUtils.removePopupComponent(GetFindFriendView().gameObject);
        Object.Destroy(GetFindFriendView().gameObject);
    }

    /// <summary>
    /// Sends the trimmed input as GetNickNameRequest.info through FindFriendCommand. Empty input
    /// shows a tip and sends nothing.
    /// </summary>
    private void FindHandeler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetNickNameRequest vo = new GetNickNameRequest();
        // For example, an input of three spaces trims to length 0 and takes this branch.
        if (GetFindFriendView().inputId.value.Trim().Length == 0)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("输入ID或昵称不能为空!", 2.0f);
            return;
        }
   
        Encoding utf8 = Encoding.GetEncoding("utf-8");
        byte[] utfBytes = utf8.GetBytes(GetFindFriendView().inputId.value.Trim());
        vo.info = utf8.GetString(utfBytes);

        GLogger.LogError("=============================================vo.infovo.infovo.info " + vo.info);
        this.SendNotification(FindFriendCommand.Name, vo);
    }

    /// <summary>
    /// Every error case here requests a fresh recommendation list, shows the list again and shows a
    /// tip. Codes without a case, such as RFRIEND_MAX (805), leave the view unchanged.
    /// </summary>
    private void FindResultHandler(object ob)
    {
        GetNickNameResponse vo = ob as GetNickNameResponse;
        switch (vo.erroCode)
        {
            case (int)FindPlayerErrorInfo.PLAYER_NOT_EXISTS_ERROR:
                ShowRecommandFriendList();
                GetFindFriendView().ShowObject();
                CommonMesgTips.GetInstance().ShowTipsMsg("角色不存在!", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.HAS_BEEN_FRIEND_ERROR:
                ShowRecommandFriendList();
                GetFindFriendView().ShowObject();
                CommonMesgTips.GetInstance().ShowTipsMsg("已经是好友!", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.SELF_SEARCH_ERROR:
                ShowRecommandFriendList();
                GetFindFriendView().ShowObject();
                CommonMesgTips.GetInstance().ShowTipsMsg("查询的是自己!", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.PLAYER_ADD_WAIT_REPLAY:
                ShowRecommandFriendList();
                GetFindFriendView().ShowObject();
                CommonMesgTips.GetInstance().ShowTipsMsg("正在等待对方确认，请不要重复申请！", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.PLAYER_ADD_WAITED_REPLAY:
                ShowRecommandFriendList();
                GetFindFriendView().ShowObject();
                CommonMesgTips.GetInstance().ShowTipsMsg("查询的是自己!", 2.0f);
                break;
            // On success the recommendation list and its refresh button are hidden, the found id
            // is kept for AddHandeler, and the grid is replaced by one row for the found player.
            case (int)FindPlayerErrorInfo.RIGHT:
                {
                    GetFindFriendView().ShowWaitingTip(false);
                    GetFindFriendView().ShowWaitingConfirm(false);
     
                    GLogger.LogWarning("===============================查找好友返回状态2222222222222=======================: " + vo.friendId);
                    GetFindFriendView().HideObject();
                    playerId = vo.friendId;                                                                         
                    // Passing true enables the add button's sprites and collider, so it becomes
                    // visible and clickable once a search succeeds.
                    GetFindFriendView().IsHideAddBtn(true);
                    GetFindFriendView().playerName.text = vo.nickName;
                    GetFindFriendView().SetInfo(vo);
                    break;
                }
        }
    }

    /// <summary>
    /// Once sent, the add button is disabled again and the waiting tip shown, so each successful
    /// search allows one apply click.
    /// </summary>
    private void AddHandeler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        if (GetFindFriendView().inputId.value.Trim().Length == 0)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("输入ID或昵称不能为空!", 2.0f);
            return;
        }
        // The request is refused only when friendsList holds more entries than currentFriendCount:
        // 21 against 20 is refused, while 20 against 20 still sends.
        if (UserInfos.GetInstance().friendsList.Count > UserInfos.GetInstance().currentFriendCount)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("申请失败！您的好友数量已达上限", 2.0f);
            return;
        }
        ApplyFriendRequest vo = new ApplyFriendRequest();
        vo.friendId = playerId;
        this.SendNotification(AddFriendsCommand.Name, vo);
        GetFindFriendView().IsHideAddBtn(false);
        GetFindFriendView().ShowWaitingTip(true);
    }

    /// <summary>
    /// Only RIGHT changes state, by clearing addState on the matching cached row.
    /// HAS_BEEN_FRIEND_ERROR is silent, and codes without a case do nothing.
    /// </summary>
    private void AddResultHandler(object ob)
    {
        ApplyFriendResponse vo = ob as ApplyFriendResponse;
        switch (vo.status)
        {
            case (int)FindPlayerErrorInfo.PLAYER_NOT_EXISTS_ERROR:
                CommonMesgTips.GetInstance().ShowTipsMsg("角色不存在!", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.HAS_BEEN_FRIEND_ERROR:
                break;
            case (int)FindPlayerErrorInfo.SELF_SEARCH_ERROR:
                CommonMesgTips.GetInstance().ShowTipsMsg("查询的是自己!", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.PLAYER_ADD_WAIT_REPLAY:
                CommonMesgTips.GetInstance().ShowTipsMsg("好友申请已发出，请等待~", 2.0f);
                break;
            case (int)FindPlayerErrorInfo.RIGHT:
                RefreshRangeList_IsAddStatus();
                break;
        }
    }

    /// <summary>
    /// Asks for the friend list to refresh, clears isFriend on the row for playerId and sets the
    /// view's isWaiting flag.
    /// </summary>
    private void RefreshFirendListFromMail(object ob)
    {
        this.SendNotification(GetMainViewNotification.RefreshFriendList, GetFindFriendView()); 
        RefreshRangeList_IsFriendStatus();
        GetFindFriendView().isWaiting = true;
    }

    /// <summary>
    /// Sets isFriend to 0 on every cached row whose playerId matches, duplicates included, then
    /// notifies so the list can redraw. If no search has succeeded, playerId is 0 and only rows
    /// with id 0 match.
    /// </summary>
    private void RefreshRangeList_IsFriendStatus()
    {
        int MyFriends = UserInfos.GetInstance().tempResultList.Count;
        for (int i = 0; i < MyFriends;i++ )
        {
            if(UserInfos.GetInstance().tempResultList[i].playerId == playerId)
            {
                UserInfos.GetInstance().tempResultList[i].isFriend = (byte)0;
            }
        }
        this.SendNotification(GetMainViewNotification.HasFriendToRefreshRangeList, GetFindFriendView());
    }

    /// <summary>
    /// Same scan as RefreshRangeList_IsFriendStatus, but it clears addState instead of isFriend.
    /// </summary>
    private void RefreshRangeList_IsAddStatus()
    {
        int MyFriends = UserInfos.GetInstance().tempResultList.Count;
        for (int i = 0; i < MyFriends; i++)
        {
            if (UserInfos.GetInstance().tempResultList[i].playerId == playerId)
            {
                UserInfos.GetInstance().tempResultList[i].addState = 0;
            }
        }
        this.SendNotification(GetMainViewNotification.HasFriendToRefreshRangeList, GetFindFriendView());
    }
    
    /// <summary>
    /// The grid is cleared before the request goes out, so old rows are gone while the
    /// RandomReferResponse is pending.
    /// </summary>
    private void ShowRecommandFriendList()
    {
        GetFindFriendView().DeleteCurrentRecommandFriendList();                                      
        RandomReferRequest vo = new RandomReferRequest();
        this.SendNotification(RandomReferCommand.Name, vo);
    }

    /// <summary>
    /// RecommandFriendList clears the grid again first, so a response replaces the current rows
    /// instead of appending to them.
    /// </summary>
    private void RefreshRecommandFirendList(object ob)
    {
        RandomReferResponse vo = ob as RandomReferResponse;
        GetFindFriendView().RecommandFriendList(vo);
    }

    /// <summary>
    /// The grid is cleared here and again inside ShowRecommandFriendList; by the second pass every
    /// row is already detached, so the child count is 0.
    /// </summary>
    private void ChangeFriendList(GameObject ob)
    {
        GetFindFriendView().DeleteCurrentRecommandFriendList();
        ShowRecommandFriendList();
    }
    #endregion
}
