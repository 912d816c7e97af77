/*
 * Handles the buttons and server replies for one opened mail window, acting on the mail's
 * mailType. Confirm and cancel clicks either close the window locally or send a request
 * notification for a gift claim, friend reply or delete. Replies that arrive with the
 * MailContentView or ReplyFriendResponses notifications go to mailContentHandler or friendApply.
 * Those handlers show a tip, drop the mail from UserInfos.mailList, destroy the window and send
 * refresh notifications so other views redraw. friendId carries the accepted friend's id from
 * friendApply to RefreshRangeList_IsFriendStatus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;

public class MailContentMediator : BaseMediator
{
	/// <summary>
	/// MailContentView registers this mediator under this name in Start and removes it by the same
	/// name in OnDestroy.
	/// </summary>
	public new static string NAME = "MailContentMediator";
	/// <summary>
	/// Stays 0 until friendApply handles an accepted friend reply; friendApply stores it before
	/// RefreshRangeList_IsFriendStatus reads it.
	/// </summary>
	long friendId = 0;

	/// <summary>
	/// Listeners are bound here, so the view's buttons must already be set; MailContentView fills
	/// them in Awake, before it creates this mediator in Start.
	/// </summary>
	public MailContentMediator(string mediatorName,object viewComponent):base(mediatorName,viewComponent){
		UIEventListener.Get(GetMailContentView ().closeBtn.gameObject).onClick = CloseHandeler;
		UIEventListener.Get(GetMailContentView ().confirmBtn.gameObject).onClick = ConfirmHandeler;
		UIEventListener.Get(GetMailContentView ().cancelBtn.gameObject).onClick = CancelHandeler;
	}

	/// <summary>
	/// Each entry pairs a notification name with its handler, and the returned keys are the
	/// notifications this mediator listens for.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{	
		AddToHandlerFunList (GetMainViewNotification.MailContentView,mailContentHandler);
		AddToHandlerFunList (GetMainViewNotification.ReplyFriendResponses,friendApply);
		return new List<string>(HandlerFun.Keys);
		
	}

	public MailContentView GetMailContentView(){
		return ViewComponent as MailContentView;
	}

	void CloseHandeler(GameObject ob){
		AudioMngr.GetInstance().PlayEffect ("UIEffect/ui_menu_button_01");
		// The refresh goes out before Destroy, and Unity destroys the object only at the end of
		// the frame, so receivers still get a live view.
		SendNotification (GetMainViewNotification.RefreshMailStatus,GetMailContentView());
		GameObject.Destroy(GetMailContentView().gameObject);
	}

	void ConfirmHandeler(GameObject ob){
		AudioMngr.GetInstance ().PlayEffect ("UIEffect/ui_menu_button_01");
		// Types 1, 3, 6, 8 and 9 all claim attachments with a GainGiftRequest; the window stays
		// open until mailContentHandler gets the reply.
		switch(GetMailContentView().mailType){
		case 0:
			GetMailContentView().DestroySelf ();
			SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
			break;
		case 1:
			GainGiftRequest gainGiftReq1 = new GainGiftRequest();
			gainGiftReq1.mailId = GetMailContentView().mailId;
			SendNotification(MailContentCommand.Name,gainGiftReq1);
			break;
		case 2:
			// Accepting a PK challenge only records it in PKContent and drops the mail; no server
			// request is sent here.
			PKContent.GetInstance().acceptFriendPk = true;
			PKContent.GetInstance().acceptPkMailId = GetMailContentView().mailId;
			CommonMesgTips.GetInstance().ShowTipsMsg ("成功接收应战！快去完成你的比赛吧！",2.0f);
			SendNotification(GetMainViewNotification.PKING,GetMailContentView());
			GetMailContentView().DestroySelf ();
			SendNotification(GetMainViewNotification.DestoryMail,GetMailContentView());
			break;
		case 3:
			GainGiftRequest gainGiftReq = new GainGiftRequest();
			gainGiftReq.mailId = GetMailContentView().mailId;
			SendNotification(MailContentCommand.Name,gainGiftReq);
			break;
		case 4:
			// Example: 20 friends against a currentFriendCount of 20 passes the check and sends
			// state 0; 21 friends shows the limit tip and sends nothing.
			if(UserInfos.GetInstance().friendsList.Count>UserInfos.GetInstance().currentFriendCount){
				CommonMesgTips.GetInstance().ShowTipsMsg("接受失败！您的好友数量已达上限",2.0f);
			}else{
				ApplyReplyRequest acceptRequest = new ApplyReplyRequest();
				acceptRequest.mailId = GetMailContentView().mailId;
				acceptRequest.state = 0;
				SendNotification(ApplyReplyCommand.Name,acceptRequest);
			}
			break;
		case 5:
			GetMailContentView().DestroySelf ();
			SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
			break;
		case 6:
			GainGiftRequest gainGiftReq6 = new GainGiftRequest();
			gainGiftReq6.mailId = GetMailContentView().mailId;
			SendNotification(MailContentCommand.Name,gainGiftReq6);
			break;
		case 7:
			// Type 7 sends the delete request and closes without waiting for a reply; the mail is
			// not removed from mailList here.
			DelMailRequest  delMailRequest = new DelMailRequest();
			delMailRequest.mailId = GetMailContentView().mailId;
			SendNotification(MailDeleteCommand.Name,delMailRequest);
			GetMailContentView().DestroySelf ();
			SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
			break;
		case 8:
			GainGiftRequest gainGiftReq8 = new GainGiftRequest();
			gainGiftReq8.mailId = GetMailContentView().mailId;
			SendNotification(MailContentCommand.Name,gainGiftReq8);
			break;
		case 9:
			GainGiftRequest gainGiftReq9 = new GainGiftRequest();
			gainGiftReq9.mailId = GetMailContentView().mailId;
			SendNotification(MailContentCommand.Name,gainGiftReq9);
			break;
}
}

void mailContentHandler(object ob){
// Each text part stays null for a zero count, and string.Format prints null as empty. Example:
// cornsCount 50, diamondsCount 0 and one pendant with count 2 give the success prefix, the corn
// part with +50, then 、, the prop name and +2.
GainGiftResponse result = ob as GainGiftResponse;
string cornsText = null;
string diamondsText = null;
string pendantText = null;
if(result.status == (int)ResponseStatus.RESULT_SUCCESS){
	if(result.cornsCount > 0){
		cornsText = "玉米+" + result.cornsCount;
	}else{
		cornsText = null;
	}
	if(result.diamondsCount > 0){
		diamondsText = "、钻石+" + result.diamondsCount;
	}else{
		diamondsText = null;
	}
	if(result.pendant.Count > 0){
		for(int i=0;i<result.pendant.Count;i++){
			// += on the null starting value treats it as empty, so each pendant adds its own 、
			// separator.
			pendantText += string.Format("{0}{1}+{2}","、",NewPropParseXML.GetPropById(result.pendant[i].propId).propName,result.pendant[i].count);
		}
	}else{
		pendantText = null;
	}
CommonMesgTips.GetInstance().ShowTipsMsg (string.Format("{0}{1}{2}{3}","领取成功!",cornsText,diamondsText,pendantText),2.0f);
DeleteGiftMail(GetMailContentView().mailId);
GetMailContentView().DestroySelf ();
SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
}else if(result.status == 700){
CommonMesgTips.GetInstance ().ShowTipsMsg ("没有可领取的物品",2.0f);
GetMailContentView().DestroySelf ();
}
}

/// <summary>
/// Removes the entries matching mailId from UserInfos.mailList, then asks the list views to redraw
/// their red points.
/// </summary>
void DeleteGiftMail(long mailId){
for(int i=0;i<UserInfos.GetInstance().mailList.Count;i++){
if(UserInfos.GetInstance().mailList[i].mailId == mailId){
UserInfos.GetInstance().mailList.Remove(UserInfos.GetInstance().mailList[i]);
}
}
SendNotification(GetMainViewNotification.ShowMailRedPoints,GetMailContentView());
}

void friendApply(object ob){
ApplyReplyResponse result = ob as ApplyReplyResponse;
if(result.status == (int)ResponseStatus.RESULT_SUCCESS){
// replayState 0 adds the friend and refreshes the mail, friend and ranking lists; 1 only removes
// the mail and closes the window.
if(result.replayState == 0){
// Must be stored before RefreshRangeList_IsFriendStatus, which matches ranking rows by this id.
friendId = result.friendId;
DeleteGiftMail(GetMailContentView().mailId);
CommonMesgTips.GetInstance().ShowTipsMsg("成功添加"+result.sendName+"为好友！",2f);
GetMailContentView().DestroySelf ();
SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
SendNotification(GetMainViewNotification.RefreshFirendListFromMails,GetMailContentView());
				RefreshRangeList_IsFriendStatus(0);//添加好友成功后，被添加的好友显示为"已添加"
	}else if(result.replayState == 1){
		DeleteGiftMail(GetMailContentView().mailId);
		GetMailContentView().DestroySelf ();
		SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
	}
}
}

/// <summary>
/// Writes type into isFriend for each tempResultList row whose playerId equals friendId, then asks
/// the ranking list to redraw.
/// </summary>
void RefreshRangeList_IsFriendStatus(byte type){
				int tempCount = UserInfos.GetInstance ().tempResultList.Count;
				for(int i=0;i<tempCount;i++){
								if(UserInfos.GetInstance().tempResultList[i].playerId == friendId){
												UserInfos.GetInstance().tempResultList[i].isFriend = type;
								}
				}
				SendNotification (GetMainViewNotification.HasFriendToRefreshRangeList,GetMailContentView());
}

void CancelHandeler(GameObject ob){
AudioMngr.GetInstance ().PlayEffect ("UIEffect/ui_menu_button_01");
// Types 1, 3 and 6 claim attachments just as confirm does; types 7, 8 and 9 do nothing.
switch(GetMailContentView().mailType){
				case 0:
								GetMailContentView().DestroySelf ();
								SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
								break;
				case 1:
								GainGiftRequest gainGiftReq1 = new GainGiftRequest();
								gainGiftReq1.mailId = GetMailContentView().mailId;
								SendNotification(MailContentCommand.Name,gainGiftReq1);
								break;
				case 2:
								// Declining a PK deletes the mail on the server and locally, and
								// clears acceptFriendPk.
								DelMailRequest  delMailRequest = new DelMailRequest();
								delMailRequest.mailId = GetMailContentView().mailId;
								SendNotification(MailDeleteCommand.Name,delMailRequest);
								PKContent.GetInstance().acceptFriendPk = false;
								DeleteGiftMail(GetMailContentView().mailId);
								GetMailContentView().DestroySelf ();
								SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
								break;
				case 3:
								GainGiftRequest gainGiftReq = new GainGiftRequest();
								gainGiftReq.mailId = GetMailContentView().mailId;
								SendNotification(MailContentCommand.Name,gainGiftReq);
								break;
				case 4:
								// State 1 is the refusal; the window closes in friendApply once
								// the reply arrives.
								ApplyReplyRequest refuseRequest = new ApplyReplyRequest();
								refuseRequest.mailId = GetMailContentView().mailId;
								refuseRequest.state = 1;
								SendNotification(ApplyReplyCommand.Name,refuseRequest);
								break;
				case 5:
								GetMailContentView().DestroySelf ();
								SendNotification(GetMainViewNotification.RefreshMailStatus,GetMailContentView());
								break;
				case 6:
								GainGiftRequest gainGiftReq6 = new GainGiftRequest();
								gainGiftReq6.mailId = GetMailContentView().mailId;
								SendNotification(MailContentCommand.Name,gainGiftReq6);
								break;
				case 7:
								break;
				case 8:
								break;
				case 9:
								break;
}
}
}
