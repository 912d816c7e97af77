/*
 * Connects one mail row to the server. Clicking the row sends a MailInfoRequest, and the matching
 * MailInfoResponse marks the mail read in UserInfos.mailList and opens a MailContentView filled
 * with the response.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;

public class MailTitleMediator : BaseMediator
{
	public new static string NAME = "MailTitleMediator";
	
	public MailTitleMediator(string mediatorName,object viewComponent):base(mediatorName,viewComponent){
		UIEventListener.Get(GetMailTitleView().mailTitleBtn.gameObject).onClick = mailTitleHandeler;
	}
	
	public MailTitleView GetMailTitleView(){
		return ViewComponent as MailTitleView;
	}
	
	public override IList<string> ListNotificationInterests()
	{		
		AddToHandlerFunList (GetMainViewNotification.MailTitleView,MailHandler);
		return new List<string>(HandlerFun.Keys);
	}
	
	void mailTitleHandeler(GameObject ob){
		MailInfoRequest request = new MailInfoRequest ();
		request.mailId = GetMailTitleView ().mailId;
		SendNotification (MailTitleCommand.Name, request);
		GLogger.LogWarning ("查看单个邮件，邮件ID！！！！！！！！！！！！！！！！！！！！！！！！！！！！" + GetMailTitleView ().mailId);
	}
	
	void MailHandler(object ob){
		MailInfoResponse result = ob as MailInfoResponse;
		// Responses for other mails are ignored, since the id must match this row's mailId.
		if (result.mailId != GetMailTitleView ().mailId) return;
		GLogger.LogWarning("=================================查看单个邮件返回邮件信息=================================");
		SetHasReadMailStatus (result);
		GameObject mailContentPrefab = ResManager.Load ("Prefab/Mail/MailContent");
		// The window is added under the row's fifth ancestor, so this only works while the prefab
		// hierarchy keeps that depth.
		GameObject go = NGUITools.AddChild (GetMailTitleView().gameObject.transform.parent.parent.parent.parent.parent.gameObject, mailContentPrefab);//链式添加父对象
		MailContentView mail = go.GetComponent<MailContentView> ();
		mail.SetMailContentValue(result,GetMailTitleView().hasProps);
	}
	
	void SetHasReadMailStatus(MailInfoResponse result){
		for (int i=0;i<UserInfos.GetInstance().mailList.Count;i++) {
			if(UserInfos.GetInstance().mailList[i].mailId == result.mailId){
				// Only the shared list changes here; the row's own readStatus and its markers are
				// left as they were.
				UserInfos.GetInstance().mailList[i].readStatus = (byte)1;
			}
		}
	}
}
