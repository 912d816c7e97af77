/*
 * Shows the player's mail in two tabs, system mail (type 0) and friend mail (type 1), each rebuilt
 * from UserInfos' ordered mail list into its own grid. The isSystem and isFriend flags on the view
 * record which tab was built last, and the delete and read handlers rebuild only that tab.
 * Clicking a title sends a detail request; the reply marks the mail read, rebuilds the tab and
 * opens a content panel. Friend-tab rebuilds also decide whether the accept-all button is visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MailMediator : BaseMediator {
		
	public static string NAME = "MailMediator";
	
	/// <summary>
	/// Holds the row created last by whichever list was rebuilt most recently; MailHandler uses it
	/// as its anchor.
	/// </summary>
	private MailTitleView mailTitle;//好友或系统邮件标头
	/// <summary>
	/// Filled by ShowFriendTips with the friend rows whose hasProps is non-zero.
	/// </summary>
	private List<Transform> awardCount = new List<Transform>();//领取奖励
	
	public MailMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) {
		// The friend tab is built first and the system tab last, so the system tab is the one
		// selected when the view opens.
		ShowFriendMails();
		ShowSystemMails();
		//设置红点是否显示
		GetMailView().ShowFriendRedPoint();
		GetMailView().ShowSystemRedPoint();

		UIEventListener.Get(GetMailView().CloseBtn.gameObject).onClick = CloseClickHandler;
		UIEventListener.Get(GetMailView().FriendAcceptBtn.gameObject).onClick = FriendAcceptAllClickHandler;
		UIEventListener.Get(GetMailView().systemTab.gameObject).onClick = ClickSystemTab;
		UIEventListener.Get(GetMailView().friendTab.gameObject).onClick = ClickFriendTab;
	}				
	
	// 返回当前view的实例
	public MailView GetMailView() {
		return ViewComponent as MailView;
	}		
	
	// 消息状态
	public override IList<string> ListNotificationInterests() {				
		base.AddToHandlerFunList(GetMainViewNotification.MailView, DelHandler);
		base.AddToHandlerFunList(GetMainViewNotification.RefreshMailStatus, RefreshMialStatuses);
		base.AddToHandlerFunList(GetMainViewNotification.DestoryMail, DestoryMailHandler);
		base.AddToHandlerFunList(GetMainViewNotification.MailGainAll, GainAllMailHandler);
		base.AddToHandlerFunList(GetMainViewNotification.MailTitleView, MailHandler);
		
		return new List<string>(HandlerFun.Keys);
	}		
	
	//系统Tab系列
	private void ClickSystemTab(GameObject ob)
	{
		ShowSystemMails();
	}
	
	//展示系统邮件
	private void ShowSystemMails()
	{
		GetMailView().isSystem = true;
		GetMailView().isFriend = false;
		GetMailView().ClearSystemGridItems();
		show(1);
		SystemMailList();
	}
	
	//系统邮件列表
	private void SystemMailList()
	{
		List<PlayerMailVO> mailList = UserInfos.GetInstance().OrderMailList();
		int Count = mailList.Count;
		// Every mail is visited, but only type 0 gets a row here; FriendMialList builds the type 1
		// rows from the same list.
		for(int i = 0; i < Count; i++)
		{
			GameObject mailTitlePrefab = ResManager.Load("Prefab/Mail/MailTitle");

			int type = mailList[i].type;				
			if (type == 0)
			{
				PlayerMailVO mailInfo = mailList[i];
				GameObject titleObj = NGUITools.AddChild(GetMailView().SystemGrid,mailTitlePrefab);
				mailTitle = titleObj.GetComponent<MailTitleView>();
				mailTitle.SetValue(mailInfo);
				UIEventListener.Get(mailTitle.mailTitleBtn.gameObject).onClick = mailTitleHandeler;
			}
			GetMailView().SystemGrid.GetComponent<UIGrid>().repositionNow = true;
		}
		ShowSystemTips();
		GetMailView().ShowSystemRedPoint();  
		// The tip and red point are updated only after the rows exist, so they reflect the new
		// child count; ShowMailRedPoints then passes the view on.
		SendNotification(GetMainViewNotification.ShowMailRedPoints,GetMailView());
	}
	
	//系统邮件没有数据显示黑框
	private void ShowSystemTips()
	{
		// An empty grid shows the no-mail tip and hides the red point.
		if(GetMailView().SystemGrid.transform.childCount > 0)
		{
			GetMailView().IsShowSystemRedPoint(true);
			GetMailView().NoSystemMailTips.enabled = false;
		}else
		{
			GetMailView().IsShowSystemRedPoint(false);
			GetMailView().NoSystemMailTips.enabled = true;
		}
	}
	
	//好友Tab系列
	private void ClickFriendTab(GameObject ob)
	{
		ShowFriendMails();
	}		
	
	//展示好友邮件
	private void ShowFriendMails()
	{
		GetMailView().isFriend = true;
		GetMailView().isSystem = false;
		GetMailView().ClearFriendGridItems();
		show(2);
		FriendMialList();
	}
	
	//好友邮件列表
	private void FriendMialList()
	{		
		List<PlayerMailVO> mailList = UserInfos.GetInstance().OrderMailList();
		int Count = mailList.Count;
		for(int i = 0; i < Count; i++)
		{
			GameObject mailTitlePrefab = ResManager.Load("Prefab/Mail/MailTitle");

			int type = mailList[i].type;				
			if (type == 1)
			{
				PlayerMailVO mailInfo = mailList[i];
				GameObject titleObj = NGUITools.AddChild(GetMailView().FriendGrid,mailTitlePrefab);
				mailTitle = titleObj.GetComponent<MailTitleView>();
				mailTitle.SetValue(mailInfo);
				UIEventListener.Get(mailTitle.mailTitleBtn.gameObject).onClick = mailTitleHandeler;
			}
			GetMailView().FriendGrid.GetComponent<UIGrid>().repositionNow = true;
		}
		ShowFriendTips();
		GetMailView().ShowFriendRedPoint();  
		SendNotification(GetMainViewNotification.ShowMailRedPoints,GetMailView());
	}
	
	//好友邮件没有数据显示黑框
	private void ShowFriendTips()
	{
		//创建一个数组，放置可领取的奖励
		awardCount.Clear();
		//好友邮件中可领取的数量
		int itemCount = GetMailView().FriendGrid.transform.childCount;
		if(itemCount > 0)
		{
			GetMailView().IsShowFriendRedPoint(true);
			GetMailView().NoFriendMailTips.enabled = false;
			for(int i = 0; i < itemCount; i++)
			{
				MailTitleView MailTitle = GetMailView().FriendGrid.transform.GetChild(i).GetComponent<MailTitleView>();
				// For example, three rows with hasProps 1, 0 and 1 give two entries, so the
				// accept-all button is shown; with zero entries it is hidden.
				if(MailTitle.hasProps != 0)
				{
					awardCount.Add(GetMailView().FriendGrid.transform.GetChild(i));
				}
			}
		}else
		{
			GetMailView().IsShowFriendRedPoint(false);
			GetMailView().NoFriendMailTips.enabled = true;
			GetMailView().FriendAcceptBtn.gameObject.SetActive(false);
		}
		if(awardCount.Count > 0)
		{
			GetMailView().FriendAcceptBtn.gameObject.SetActive(true);
		}else
		{
			GetMailView().FriendAcceptBtn.gameObject.SetActive(false);
		}
	}		
	
	//展示哪个tab
	public void show(int tab)
	{		
		// 1 selects the system tab and 2 the friend tab; any other value changes neither toggle.
		if (tab == 1)  	//系统邮件
		{
			GetMailView().systemTab.value = true;
			GetMailView().friendTab.value = false;
		}else if (tab == 2)	//好友邮件
		{
			GetMailView().systemTab.value = false;
			GetMailView().friendTab.value = true;
		}
	}		
	
	//点击邮件标题;当点击的邮件没有看过时后台把此封邮件的状态改为已读
	private void mailTitleHandeler(GameObject ob)
	{
		MailInfoRequest infoRequest = new MailInfoRequest();
		// The clicked object must carry MailTitleView itself, since mailId is read from it
		// directly.
		infoRequest.mailId = ob.GetComponent<MailTitleView>().mailId;
		SendNotification(MailTitleCommand.Name, infoRequest);
	}			
	
	//此处的Handle是刷新好友邮件和系统邮件列表使用
	private void MailHandler(object ob)
	{
		MailInfoResponse mailInfoResponse = ob as MailInfoResponse;
		//前端存储的数据里根据协议返回来的结果设置当前邮件是否为已读
		SetHasReadMailStatus(mailInfoResponse);
		
		//打开邮件内容界面
		GameObject mailContentPrafeb = ResManager.Load("Prefab/Mail/MailContent");
		// SetHasReadMailStatus has just rebuilt the active tab, so mailTitle is a row of the new
		// list. The content panel goes under that row's fifth ancestor, which ties this line to
		// the depth of the mail view's hierarchy.
		GameObject body = NGUITools.AddChild(mailTitle.gameObject.transform.parent.parent.parent.parent.parent.gameObject,mailContentPrafeb);
		MailContentView contentView = body.GetComponent<MailContentView>();
		//判断当前邮件有没有奖励，0表示没有奖励1表示有奖励
		if(mailInfoResponse.list.Count != 0)
		{
			// Any attachment in the reply sets hasProps to 1 and none sets it to 0; that flag is
			// also passed to the content view.
			mailTitle.hasProps = 1;
		}else
		{
			mailTitle.hasProps = 0;
		}		
		contentView.SetMailContentValue(mailInfoResponse, mailTitle.hasProps);
	}
	
	//打开邮件列表时设置已读和未读
	private void  SetHasReadMailStatus(MailInfoResponse result)
	{
		int Count = UserInfos.GetInstance().mailList.Count;
		for(int i = 0; i < Count; i++)
		{
			if(UserInfos.GetInstance().mailList[i].mailId == result.mailId)
			{
				// Every entry with a matching mailId is marked read before the tab is rebuilt.
				UserInfos.GetInstance().mailList[i].readStatus = 1;
			}
		}		
		if (GetMailView().isSystem)
		{
			ShowSystemMails();
		}
		if (GetMailView().isFriend)
		{
			ShowFriendMails();
		}
	}		
	
	//关闭
	private void CloseClickHandler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// Needs an object tagged MainMenu that holds MainStartGameControl; mailObj is passed to
		// removePopupComponent before it is destroyed.
		GameObject mainMenu = GameObject.FindGameObjectWithTag("MainMenu");
		MainStartGameControl mainStartGameControl = mainMenu.GetComponent<MainStartGameControl>();
		GameUtils.removePopupComponent(mainStartGameControl.mailObj);
		UnityEngine.Object.Destroy(mainStartGameControl.mailObj);

	}
	
	//一键领取系统邮件中的附件
	private void SystemAcceptAllClickHandler(GameObject ob)
	{
		GainAllRequest gainAll = new GainAllRequest();
		gainAll.type = 0;
		if (GetMailView().SystemGrid.activeInHierarchy)
		{
			SendNotification(MailCommand.Name, gainAll);
		}
	}		
		
	//一键领取好友邮件中的附件
	private void FriendAcceptAllClickHandler(GameObject ob)
	{
		GainAllRequest gainAll = new GainAllRequest();
		// Type 1 asks for friend-mail attachments, and the request is sent only while the friend
		// grid is active in the hierarchy.
		gainAll.type = 1;
		if(GetMailView().FriendGrid.activeInHierarchy)
		{
			SendNotification(MailCommand.Name, gainAll);
		}
	}
	
	//刷新邮件列表的删除消息响应
	private void DelHandler(object ob)
	{
		DelMailResponse delMailResponse = ob as DelMailResponse;
		int iCount =delMailResponse.mailIdList.Count;
		for(int i=0;i < iCount;i++)
		{
			for(int j =0; j < UserInfos.GetInstance().mailList.Count; j++)
			{
				if (UserInfos.GetInstance().mailList.Count <= 0)
				{
					return;
				}
				if(UserInfos.GetInstance().mailList[j].mailId == delMailResponse.mailIdList[i])
				{
					UserInfos.GetInstance().mailList.Remove(UserInfos.GetInstance().mailList[j]);
				}
			}
		}
		// The tab to rebuild comes from the isSystem and isFriend flags.
		if (GetMailView().isSystem)
		{
			ShowSystemMails();
		}
		if (GetMailView().isFriend)
		{
			ShowFriendMails();
		}
	}
	
	/// <summary>
	/// 领取附件/删除邮件刷新界面
	/// </summary>
	/// <param name="ob">Ob.</param>
	private void RefreshMialStatuses(object ob)
	{
		// Unlike the other refreshes, this one picks the tab from the toggle values rather than
		// the flags.
		if (GetMailView().systemTab.value)
		{
			ShowSystemMails();
		}
		if (GetMailView().friendTab.value)
		{
			ShowFriendMails();
		}
	}
	
	//删除邮件成功结构自动返回到邮件列表界面
	private void DestoryMailHandler(object ob)
	{
		// Performs the same teardown as closing, without the button sound.
		GameObject mainMenu = GameObject.FindGameObjectWithTag("MainMenu");
		MainStartGameControl mainStartGameControl = mainMenu.GetComponent<MainStartGameControl>();
		GameUtils.removePopupComponent(mainStartGameControl.mailObj);
		
		UnityEngine.Object.Destroy(mainStartGameControl.mailObj);
	}		

	//一键领取成功返回的信息
	private void GainAllMailHandler(object ob)
	{
		GainAllResponse re = ob as GainAllResponse;
		string cornCount = null;		string diamondCount = null;		string prop = null;
		// Nothing is shown unless the status is RESULT_SUCCESS.
		if (re.status == (int)ResponseStatus.RESULT_SUCCESS)
		{
			if(re.cornsCount > 0)
			{
				cornCount = "玉米+"+ re.cornsCount;
			}else
			{
				cornCount = null;
			}

			if(re.diamondsCount > 0)
			{
				diamondCount = "、钻石+"+re.diamondsCount;
			}else
			{
				diamondCount = null;
			}
			
			if(re.pendant.Count > 0)
			{
				// prop starts null and += treats null as empty, so one pendant with count 2 yields
				// the separator, its name, '+' and 2.
				for(int i = 0; i < re.pendant.Count; i++)
				{
					// Each pendant appends its name and count to prop.
					prop += string.Format("{0}{1}+{2}","、",NewPropParseXML.GetPropById(re.pendant[i].propId).propName,re.pendant[i].count);
				}
			}else
			{
				prop = null;
			}
			// Null parts format as empty strings. For example, corns 50, diamonds 0 and no
			// pendants give only the success text followed by the corn part with +50.
			CommonMesgTips.GetInstance().ShowTipsMsg(string.Format("{0}{1}{2}{3}","领取成功!",cornCount,diamondCount,prop),2f);
		}
	}					
}
