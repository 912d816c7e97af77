/*
 * Handles server push messages. The constructor binds seventeen response types to private
 * handlers. Each handler casts the incoming ResponseVo to its own type, writes the result into
 * shared singletons (UserInfos, TaskConfig, PKContent, GameBuff, KickOffManage) where needed, and
 * then sends a notification for views. Most handlers update state before they notify. A few
 * handlers only store data, and a few only pass the message on. The handlers share no fields of
 * this class; every piece of shared state lives in those singletons.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Patterns;

public class PublicProxy : BaseProxy {
    public static string NAME = "PublicProxy";

    /// <summary>
    /// Each RegisterNotifictionName call pairs a handler with the response type whose arrival
    /// triggers it. A new push message needs a line here as well as a handler below.
    /// </summary>
    public PublicProxy ():base (NAME, null) {
        RegisterNotifictionName (PlayerAttributeKeyResponse, typeof(PlayerAttributeResponse));
        RegisterNotifictionName (PropChangeResponses, typeof(PropChangeResponse));
        RegisterNotifictionName (PlayerTaskResponses, typeof(PlayerTaskResponse));
        RegisterNotifictionName (NewMailRequestHandler, typeof(NewMailResponse));
        RegisterNotifictionName (DelMailHandler, typeof(DelMailResponse));
        RegisterNotifictionName (NewFriendHandler, typeof(NewFriendResponse));
        RegisterNotifictionName (PkInfoResponses, typeof(PkInfoResponse));
        RegisterNotifictionName (AcceptsPKResponse, typeof(AcceptPkResponse));
        RegisterNotifictionName (KickOffResponses, typeof(KickOffResponse));
        RegisterNotifictionName (PkCountResponses, typeof(PkCountResponse));
        RegisterNotifictionName (PlayerGroupResponses, typeof(PlayerGroupResponse));
        RegisterNotifictionName (DelFriendPushResponses, typeof(DelFriendPushResponse));
        RegisterNotifictionName (AcceptPkPushResponses, typeof(AcceptPkPushResponse));
        RegisterNotifictionName (ReplayRepulseReponses, typeof(ReplayRepulseReponse));
        RegisterNotifictionName (ApplayPushResponses, typeof(ApplayPushResponse));
		RegisterNotifictionName (ApplayAchievementResponses,typeof(AchievementResponse));
		RegisterNotifictionName (ApplayGiftBagResponses,typeof(GiftBagFinishResponse));
    }
    /// <summary>
    /// Sets addState 2 on every tempResultList entry whose playerId equals the pushed friendId. The
    /// loop goes on after a match, so duplicate entries are all updated, and
    /// RefuseApplyFriendRequest is sent even when nothing matched.
    /// </summary>
    void ApplayPushResponses(ResponseVo responseVo)
    {
        ApplayPushResponse tempResult = responseVo as ApplayPushResponse;
        int friendsCount = UserInfos.GetInstance ().tempResultList.Count;
        for (int i = 0;i<friendsCount;i++)
        {
            if(UserInfos.GetInstance ().tempResultList[i].playerId == tempResult.friendId)
            {
                UserInfos.GetInstance ().tempResultList[i].addState = 2;
            }
        }
        SendNotification (GetMainViewNotification.RefuseApplyFriendRequest, tempResult);
    }

	/// <summary>
	/// For each pushed achievement, copies curVal and status onto the stored achievement with the
	/// same achievementId. Pushed ids with no stored match are ignored, not added. Example: stored
	/// ids 5 and 7 with pushed id 7 changes only stored entry 7.
	/// </summary>
	void ApplayAchievementResponses(ResponseVo responseVo)
	{
		AchievementResponse tempResult = responseVo as AchievementResponse;
		int achievementListCount = UserInfos.GetInstance ().achievementList.Count;
		int tempResultListCount = tempResult.achievementList.Count;

        for (int i = 0;i<tempResultListCount;i++)
		{
			for(int j = 0;j<achievementListCount;j++)
			{
				if(tempResult.achievementList[i].achievementId == UserInfos.GetInstance ().achievementList[j].achievementId)
				{
					UserInfos.GetInstance ().achievementList[j].curVal = tempResult.achievementList[i].curVal;
					UserInfos.GetInstance ().achievementList[j].status = tempResult.achievementList[i].status;
					// Stops the inner scan at the first match, so at most one stored entry changes
					// per pushed achievement.
					break;
				}
			}
		}
		SendNotification(GetMainViewNotification.SingleAchievementRequest,tempResult);
	}

	/// <summary>
	/// Routes each finished gift by its type. Type 2 searches topUpGiftBagList by TopupGiftId, type
	/// 3 searches upgradeGiftBagList by upgradeGiftId, and type 4 searches gameGiftBagList by
	/// gameGiftId. Other types are skipped. Every matching entry takes the pushed state, not only
	/// the first.
	/// </summary>
	void ApplayGiftBagResponses(ResponseVo responseVo)
	{
		GiftBagFinishResponse tempResult = responseVo as GiftBagFinishResponse;
		// Ends as 0 or 1. It is assigned only when an updated state equals 1, so once any gift
		// reaches state 1 it stays 1. Example: pushed states 0, 1, 0 give 1, and all 0 give 0.
		int haveGiftCount = 0;
		int resultCount = tempResult.GiftBagFinishList.Count;
		for(int i = 0;i<resultCount;i++)
		{
			if(tempResult.GiftBagFinishList[i].type == 2)
			{
				int topUpCount = UserInfos.GetInstance().topUpGiftBagList.Count;
				for(int j = 0;j<topUpCount;j++)
				{
                    
					if(UserInfos.GetInstance().topUpGiftBagList[j].TopupGiftId ==  tempResult.GiftBagFinishList[i].giftId)
					{
                        
                        GLogger.LogError ("RRRRRRTTTTTTT:" + UserInfos.GetInstance().topUpGiftBagList[j].TopupGiftId);
                        UserInfos.GetInstance().topUpGiftBagList[j].state = tempResult.GiftBagFinishList[i].state;
						if(UserInfos.GetInstance().topUpGiftBagList[j].state == 1)
						{
							haveGiftCount = UserInfos.GetInstance().topUpGiftBagList[j].state;
						}
					}
				}
			}
			else if(tempResult.GiftBagFinishList[i].type == 3)
			{
				int upgradeCount = UserInfos.GetInstance().upgradeGiftBagList.Count;
				for(int j = 0;j<upgradeCount;j++)
				{
					if(UserInfos.GetInstance().upgradeGiftBagList[j].upgradeGiftId ==  tempResult.GiftBagFinishList[i].giftId)
					{
						UserInfos.GetInstance().upgradeGiftBagList[j].state = tempResult.GiftBagFinishList[i].state;
						if(UserInfos.GetInstance().upgradeGiftBagList[j].state == 1)
						{
							haveGiftCount = UserInfos.GetInstance().upgradeGiftBagList[j].state;
						}
					}
				}
			}
			else if(tempResult.GiftBagFinishList[i].type == 4)
			{
			     int gameCount = UserInfos.GetInstance().gameGiftBagList.Count;
				for(int j = 0;j<gameCount;j++)
				{
					if(UserInfos.GetInstance().gameGiftBagList[j].gameGiftId ==  tempResult.GiftBagFinishList[i].giftId)
					{
						UserInfos.GetInstance().gameGiftBagList[j].state = tempResult.GiftBagFinishList[i].state;
						if(UserInfos.GetInstance().gameGiftBagList[j].state == 1)
						{
							haveGiftCount = UserInfos.GetInstance().gameGiftBagList[j].state;
						}
					}
				}
			}
		}
		// Sends the 0 or 1 flag, not the response, as the notification body.
		SendNotification (GetMainViewNotification.SingleGiftBagFinishRequest, haveGiftCount);

	}


    /// <summary>
    /// Counterpart of ApplayPushResponses. It matches on reciverId, sets addState 1, and sends the
    /// same RefuseApplyFriendRequest notification, but with a ReplayRepulseReponse body.
    /// </summary>
    void ReplayRepulseReponses(ResponseVo responseVo)
    {
        ReplayRepulseReponse tempResult = responseVo as ReplayRepulseReponse;
        int friendsCount = UserInfos.GetInstance ().tempResultList.Count;
        for (int i = 0;i<friendsCount;i++)
        {
            if(UserInfos.GetInstance ().tempResultList[i].playerId == tempResult.reciverId)
            {
                UserInfos.GetInstance ().tempResultList[i].addState = 1;
            }
        }
        SendNotification (GetMainViewNotification.RefuseApplyFriendRequest, tempResult);
    }

    /// <summary>
    /// Plain relay: no stored state changes, and the push goes out as PUSH_ACCEPT_PK.
    /// </summary>
    void AcceptPkPushResponses(ResponseVo responseVo)
    {
        AcceptPkPushResponse tempResult = responseVo as AcceptPkPushResponse;
        SendNotification (GetMainViewNotification.PUSH_ACCEPT_PK, tempResult);
  
    }

    /// <summary>
    /// Removes the first friendsList entry with the pushed friendId. The two refresh notifications
    /// go out only when such an entry was found. Next, every tempResultList entry with that
    /// playerId gets isFriend 1, the opposite of the 0 that NewFriendHandler sets.
    /// HasFriendToRefreshRangeList is sent whether or not anything matched.
    /// </summary>
    void DelFriendPushResponses(ResponseVo responseVo)
    {
        DelFriendPushResponse tempResult = responseVo as DelFriendPushResponse;
        // Both counts are taken once, before any removal.
        int friendsCount = UserInfos.GetInstance ().friendsList.Count;
        int allCount = UserInfos.GetInstance ().tempResultList.Count;

        for (int i = 0;i<friendsCount;i++)
        {
            if(UserInfos.GetInstance ().friendsList[i].friendId == tempResult.friendId)
            {
                UserInfos.GetInstance ().friendsList.Remove (UserInfos.GetInstance ().friendsList[i]);
                SendNotification (GetMainViewNotification.DeleteFriendAfterRefreshFriendList, tempResult);
                SendNotification (GetMainViewNotification.RefreshRangeList, tempResult);
                // Needed because friendsCount was read before Remove. Without the break, the loop
                // would keep indexing up to the old length of the shortened list.
                break;
            }
        }

        for (int j = 0;j<allCount;j++)
        {
            if(UserInfos.GetInstance ().tempResultList[j].playerId == tempResult.friendId)
            {
                UserInfos.GetInstance ().tempResultList[j].isFriend = (byte)1;
            }
        }
        SendNotification (GetMainViewNotification.HasFriendToRefreshRangeList, tempResult);
    }

    /// <summary>
    /// Stores the pushed group without sending a notification.
    /// </summary>
    void PlayerGroupResponses(ResponseVo responseVo)
    {
        PlayerGroupResponse tempResult = responseVo as PlayerGroupResponse;
        UserInfos.GetInstance ().playerCurrentGruop = tempResult.curGroup;
    }

    /// <summary>
    /// Overwrites the current PK count, the maximum and the status together, without sending a
    /// notification.
    /// </summary>
    void PkCountResponses(ResponseVo responseVo)
    {
        PkCountResponse tempResult = responseVo as PkCountResponse;
        UserInfos.GetInstance ().pkTimes = tempResult.curCount;
        UserInfos.GetInstance ().maxPkTimes = tempResult.maxCount;
        UserInfos.GetInstance ().pkStatus = tempResult.state;
    }

    /// <summary>
    /// Clears the singletons first, then sets KickOffManage.isKickOff, then sends KickOff with body
    /// 1, so listeners run after the cached data has been reset.
    /// </summary>
    void KickOffResponses(ResponseVo responseVo)
    {
        ClearAllSingleInstanceData ();
        KickOffManage.isKickOff = true;
        GLogger.LogWarning("强迫下线＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝");
        SendNotification (LoginNotification.KickOff, 1);
    }

    /// <summary>
    /// Resets seven singletons. Any new per-player singleton needs its own ClearAll line here, or
    /// its data would remain after a kick-off.
    /// </summary>
    void ClearAllSingleInstanceData ()
    {
        GameBuff.GetInstance ().ClearAll ();
        TempValue.GetInstance ().ClearAll ();
        BossConfig.GetInstant ().ClearAll ();
        CarConfig.GetInstance ().ClearAll ();
        UserInfoManage.GetInstance ().ClearAll ();
        UserInfos.GetInstance ().ClearAll ();
        PKContent.GetInstance ().ClearAll ();
    }

    /// <summary>
    /// Logs the push and sends it on as ACCEPT_PK without changing stored state.
    /// </summary>
    void AcceptsPKResponse(ResponseVo responseVo)
    {
        GLogger.LogWarning("**********************************************************接受PK！****************************************************");
        SendNotification (GetMainViewNotification.ACCEPT_PK, responseVo as AcceptPkResponse);
    }

    /// <summary>
    /// Hands the PK info to PKContent and sends no notification.
    /// </summary>
    void PkInfoResponses(ResponseVo responseVo)
    {
        PkInfoResponse tempResult = responseVo as PkInfoResponse;
        PKContent.GetInstance ().SetPkInfoResponseValue (tempResult);
    }

    /// <summary>
    /// Appends the pushed friend to friendsList without checking for duplicates, then sends
    /// RefreshFriends. After that it sets isFriend 0 on every tempResultList entry with that
    /// playerId and sends HasFriendToRefreshRangeList. RefreshFriends therefore goes out before
    /// tempResultList is updated.
    /// </summary>
    void NewFriendHandler(ResponseVo responseVo)
    {
        NewFriendResponse tempResult = responseVo as NewFriendResponse;
        UserInfos.GetInstance ().friendsList.Add (tempResult.playerFriendVO);

        SendNotification (GetMainViewNotification.RefreshFriends, tempResult);
        int rangeCount = UserInfos.GetInstance ().tempResultList.Count;
        for (int i = 0;i<rangeCount;i++)
        {
            if(UserInfos.GetInstance ().tempResultList[i].playerId == tempResult.playerFriendVO.friendId)
            {
                UserInfos.GetInstance ().tempResultList[i].isFriend = (byte)0;
            }
        }
        SendNotification (GetMainViewNotification.HasFriendToRefreshRangeList, tempResult);
        GLogger.LogWarning("*******************************************UserInfos.GetInstance ().friendsList.Count: "+UserInfos.GetInstance ().friendsList.Count);
    }

    /// <summary>
    /// Each dictionary key selects one UserInfos field: 1 cornNum, 2 diamondNum, 3 highDistance, 4
    /// highScore, 5 buyedReturnCornCount, 6 buyedReturnDaimondCount. Other keys are logged and
    /// skipped. Only the keys present change anything. Example: {2:50, 9:3} sets diamondNum to 50,
    /// logs once for key 9, and leaves the other fields as they were.
    /// </summary>
    void PlayerAttributeKeyResponse (ResponseVo responseVo) {
        Dictionary<byte, int> dic = (responseVo as PlayerAttributeResponse).dict;
        Dictionary<byte,int>.KeyCollection keyColl = dic.Keys;
        foreach(KeyValuePair<byte,int> kvp in dic)
        {
            switch (kvp.Key) 
            {
                case 1:
                    UserInfos.GetInstance().cornNum = kvp.Value;
                    break;
                case 2:
                    UserInfos.GetInstance().diamondNum = kvp.Value;
                    break;
                case 3:
                    UserInfos.GetInstance().highDistance = kvp.Value;
                    break;
                case 4:
                    UserInfos.GetInstance().highScore = kvp.Value;
                    break;
                case 5:
                    UserInfos.GetInstance().buyedReturnCornCount = kvp.Value;
                    break;
                case 6:
                    UserInfos.GetInstance().buyedReturnDaimondCount = kvp.Value;
                    break;
                default:
                    GLogger.Log("数据不存在");
                    break;
            }
        }
        // Both notifications go out with the same response body, after every field has been
        // written.
        SendNotification (LoginNotification.ChangePlayerInfo, responseVo as PlayerAttributeResponse);
        SendNotification(LoginNotification.BuyCornResponse, responseVo as PlayerAttributeResponse);
    }
    /// <summary>
    /// For each changed prop, the propType from NewPropParseXML picks a branch. Types 1 and 2 add
    /// the prop to the driver or car equipment list unless it is already owned. Type 3 adds it to
    /// the wheel list with no ownership check. Type 4 handles a buff, and other types are ignored.
    /// DeleteUsedProp is sent once at the end with the whole response.
    /// </summary>
    void PropChangeResponses (ResponseVo responseVo) {
        PropChangeResponse propChangeResponse = responseVo as PropChangeResponse;
        List<PropVO> resultList = propChangeResponse.resultList;
        Prop prop = new Prop ();
        PlayerPropVO buyedProp = new PlayerPropVO ();
        for (int i = 0; i < resultList.Count; i++) {
            switch (NewPropParseXML.GetPropById(resultList[i].propId).propType) {
                case 1:
                    if (!UserInfos.GetInstance().IsBuyedDriverEquipment(resultList[i].propId)) {
                        prop = NewPropParseXML.GetPropById(resultList[i].propId);
                        UserInfos.GetInstance ().buyedDriverEquipment.Add (prop);
                        SendNotification (GetMainViewNotification.PlayerEquipmentView, resultList[i]);
                    }
                    break;
                case 2:
                    if (!UserInfos.GetInstance().IsBuyedCarEquipment(resultList[i].propId)) {
                        prop = NewPropParseXML.GetPropById(resultList[i].propId);
                        UserInfos.GetInstance ().buyedCarEquipment.Add (prop);
                        SendNotification (GetMainViewNotification.PlayerEquipmentView, resultList[i]);
                    }
                    break;
                case 3:
                    prop = NewPropParseXML.GetPropById(resultList[i].propId);
                    UserInfos.GetInstance().buyedWheelEquipment.Add(prop);
                    SendNotification (GetMainViewNotification.PlayerEquipmentView, resultList[i]);
                    break;
                case 4:
                    buyedProp.propId = resultList[i].propId;
                    buyedProp.count = resultList[i].count;
                    // When pushPropType is 2, the buff is recorded in three places: UserInfos, the
                    // temporary prop set (marked equipped) and GameBuff. Any other value only
                    // sends ShopListBuyBuff.
                    if(resultList[i].pushPropType == 2)
                    {
                        UserInfos.GetInstance().AddBuyedBuff(buyedProp);
                        //把购买到的道具信息传递给临时道具信息集合，以在用商城道具时再刷新数据。
                        PlayerPropVO tempPlayerPropVO = new PlayerPropVO();
                        tempPlayerPropVO.propId = resultList[i].propId;
                        tempPlayerPropVO.count = resultList[i].count;
                        tempPlayerPropVO.isEquiped = 1;
                        UserInfos.GetInstance().AddBuffIntoTempPlayerPropVO(tempPlayerPropVO);

                        GameBuff.GetInstance().BoughtGameBuff(resultList[i].propId,true);
                    }
                    else{
                        SendNotification (GetMainViewNotification.ShopListBuyBuff, resultList[i]);
                    }

                    // Sent once for each type-4 prop, with the whole response as body. Example: a
                    // response holding three buffs sends it three times.
                    SendNotification(GetMainViewNotification.RefreshShopListBuffCount, propChangeResponse);
                    break;
                default:
                    break;
            }
        }
        SendNotification (FinishGameNotification.DeleteUsedProp, responseVo as PropChangeResponse);
    }

    /// <summary>
    /// Copies the pushed curNum and state onto every current task with a matching taskId.
    /// TASK_AWARD is sent even when no task matched.
    /// </summary>
    void PlayerTaskResponses (ResponseVo responseVo) {
        PlayerTaskResponse playerTaskResponse = responseVo as PlayerTaskResponse;
        int count = 0;
        for (count = 0; count < TaskConfig.GetInstance().currentTaskList.Count; count++) {
            PlayerTaskVO task = TaskConfig.GetInstance().currentTaskList[count];
            
            if (playerTaskResponse.taskId == task.taskId) {
                task.curNum = playerTaskResponse.curNum;
                task.state = playerTaskResponse.state;
            }
        }
        SendNotification (GetMainViewNotification.TASK_AWARD, responseVo as PlayerTaskResponse);
    }

    void NewMailRequestHandler (ResponseVo responseVo) {
        NewMailResponse newMailResponse = responseVo as NewMailResponse;
        // Inserting at index 0 puts the newest mail first.
        UserInfos.GetInstance().mailList.Insert (0,newMailResponse.playerMailVO);
        SendNotification (GetMainViewNotification.ShowMailRedPoints, newMailResponse);
    }
    /// <summary>
    /// Trims the deleted mails from mailList before sending MailView and ShowMailRedPoints, so the
    /// list is already updated when both go out.
    /// </summary>
    void DelMailHandler (ResponseVo responseVo) {
        DelMailResponse delMailResponse = responseVo as DelMailResponse;
        HandleMialBeforeThreeDays(delMailResponse);
        SendNotification(GetMainViewNotification.MailView, delMailResponse);
        SendNotification (GetMainViewNotification.ShowMailRedPoints, delMailResponse);
    }

    /// <summary>
    /// For each deleted id, scans mailList and removes the entries with that mailId. The inner loop
    /// reads Count on every pass because removal shortens the list. The method returns as soon as
    /// the list is empty, skipping any remaining ids.
    /// </summary>
    void HandleMialBeforeThreeDays(DelMailResponse result)
    {
        int count = result.mailIdList.Count;
        for(int i =0;i<count;i++)
        {
            for(int j =0;j<UserInfos.GetInstance ().mailList.Count;j++)
            {
                if(UserInfos.GetInstance ().mailList.Count <= 0)
                {
                    return;
                }
                
                if (UserInfos.GetInstance ().mailList[j].mailId == result.mailIdList[i])
                {
                    UserInfos.GetInstance ().mailList.Remove(UserInfos.GetInstance ().mailList[j]);
                }
            }
        }
    }

}
