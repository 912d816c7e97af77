/*
 * Runs the achievement window, which has three tabs for achievement types 1, 2 and 3 (Collection,
 * Run and Interest). The constructor loads the row prefab and sorts the player's achievement ids
 * by status into the view's OrderStatus list. It then picks the tab of the first claimable entry
 * and fills that tab's grid; the other grids are filled the first time their tab is clicked,
 * guarded by the view's Load flags. Claim clicks send ClickAchievementItemCommand with the item
 * id, and the reply comes back as ClickAchievementItemView, which marks the cached status as
 * claimed and refreshes only the matching row. CheckAchievementType must fill OrderStatus before
 * any LoadAchievementItemType call reads it.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class AchievementMediator : BaseMediator {

	public static string NAME = "AchievementMediator";

	/// <summary>
	/// Holds the row created most recently by LoadAchievementItemType; each new row overwrites it,
	/// so after loading it refers only to the last row added.
	/// </summary>
	public ClickAchievementItem temp;


	public AchievementMediator(string mediatorName, object viewComponent)
		: base(mediatorName, viewComponent)
	{
		// The prefab must be set before SelectItem runs, because LoadAchievementItemType
		// instantiates it into the grids.
		GetAchievementView().ObAchievementItem = ResManager.Load("Prefab/Main/AchievementSystem/AchievementItem");
		CheckAchievementType();		//先检测应该显示哪个tab
		// SelectedType is used as a tab number from 1 to 3; any other value selects no tab and
		// loads nothing.
		SelectItem(GetAchievementView().SelectedType);	//设置选中显示的tab
		UIEventListener.Get(GetAchievementView().CollectionTab.gameObject).onClick = CollectionClickHandler;
		UIEventListener.Get(GetAchievementView().RunTab.gameObject).onClick = RunClickHandler;
		UIEventListener.Get(GetAchievementView().InterestTab.gameObject).onClick = InterestClickHandler;
		UIEventListener.Get(GetAchievementView().closeBtn.gameObject).onClick = DestoryObHandler;
	}

	public AchievementView GetAchievementView()
	{
		return ViewComponent as AchievementView;
	}

	/// <summary>
	/// Returns the keys of the base class's HandlerFun map as the interest list, so
	/// GetAchievementHandler is subscribed to ClickAchievementItemView through the entry added
	/// here.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(EquipmentsNotification.ClickAchievementItemView, GetAchievementHandler);
		
		return new List<string>(HandlerFun.Keys);
		
	}

	
	#region  按钮响应

	private void CollectionClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		SelectItem(1);
	}

	private void RunClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		SelectItem(2);
	}

	private void InterestClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		SelectItem(3);
	}

	private void PlayBtnMusicEffect()
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
	}

	/// <summary>
	/// Tab 1, 2 and 3 map to the Collection, Run and Interest grids. A grid is built only while its
	/// Load flag is false, then exactly one toggle is switched on. Any other value changes nothing.
	/// </summary>
	public void SelectItem(int tab)
	{
		if (tab == 1)
		{
			if (!GetAchievementView().LoadCollection)
			{
				LoadAchievementItemType(tab);	//先检测有没有加载道具，如果有，则不重新加载
			}
			GetAchievementView().CollectionTab.value = true;
			GetAchievementView().RunTab.value = false;
			GetAchievementView().InterestTab.value = false;
		}
		else if(tab == 2)
		{
			if (!GetAchievementView().LoadRun)
			{
				LoadAchievementItemType(tab);	//先检测有没有加载道具，如果有，则不重新加载
			}
			GetAchievementView().CollectionTab.value = false;
			GetAchievementView().RunTab.value = true;
			GetAchievementView().InterestTab.value = false;
		}
		else if(tab == 3)
		{
			if (!GetAchievementView().LoadInterest)
			{
				LoadAchievementItemType(tab);	//先检测有没有加载道具，如果有，则不重新加载
			}
			GetAchievementView().CollectionTab.value = false;
			GetAchievementView().RunTab.value = false;
			GetAchievementView().InterestTab.value = true;
		}
	}

	/// <summary>
	/// 排序。默认选中的为第一个可以领取的相应的tab
	/// status（任意tab）排序：可领取——未完成——领取完
	/// </summary>
	private void CheckAchievementType()
	{
		GameUtils.ClearUIGrideList(GetAchievementView().CollectionGrid, GetAchievementView().CollectionGrid.GetComponent<UIGrid>());//使用这种方式清空，为了以后重新排序做准备
		GameUtils.ClearUIGrideList(GetAchievementView().RunGrid, GetAchievementView().RunGrid.GetComponent<UIGrid>());
		GameUtils.ClearUIGrideList(GetAchievementView().InterestGrid, GetAchievementView().InterestGrid.GetComponent<UIGrid>());
		
		int temp = UserInfos.GetInstance().achievementList.Count;

		List<int> NotStartedAchievementList =  new List<int>();
		List<int> CanReceiveAchievementList =  new List<int>();
		List<int> ReceivedAchievementList =  new List<int>();

		// Cleared first so that rebuilding the order does not append ids a second time.
		GetAchievementView().OrderStatus.Clear();	//清空

		// Statuses other than 0, 1 and 2 go into none of the lists and are left out of
		// OrderStatus, so they appear in no tab. Example: ids a, b, c, d with statuses 2, 1, 0, 1
		// give OrderStatus b, d, c, a.
		for (int i = 0; i < temp; i++)
		{
			int StatusResult = UserInfos.GetInstance().achievementList[i].status;
			if (StatusResult == 1)
			{
				CanReceiveAchievementList.Add(UserInfos.GetInstance().achievementList[i].achievementId);
			}
			else if(StatusResult == 0)
			{
				NotStartedAchievementList.Add(UserInfos.GetInstance().achievementList[i].achievementId);
			}
			else if(StatusResult == 2)
			{
				ReceivedAchievementList.Add(UserInfos.GetInstance().achievementList[i].achievementId);
			}
		}
		for (int i = 0; i < CanReceiveAchievementList.Count; i++)//可领取在上面
		{
			GetAchievementView().OrderStatus.Add(CanReceiveAchievementList[i]);
		}
		for (int i = 0; i < NotStartedAchievementList.Count; i++)//未完成在下面
		{
			GetAchievementView().OrderStatus.Add(NotStartedAchievementList[i]);
		}
		for (int i = 0; i < ReceivedAchievementList.Count; i++)//领取完排在最下面
		{
			GetAchievementView().OrderStatus.Add(ReceivedAchievementList[i]);
		}
	
		// Scans in sorted order, so claimable ids come first and the first one of type 1 to 3
		// decides the tab. If IsShowType is already true or no id has status 1, SelectedType keeps
		// its earlier value.
		for (int i = 0; i < GetAchievementView().OrderStatus.Count; i++)
		{
			int id = GetAchievementView().OrderStatus[i];
			AchievementEntity tempEntity = AchievementParseXML.GetAchievementEntityById(id);

			bool IsBreak = false;

			switch (tempEntity.achievementType)
			{
			case 1:
				// GetReward looks the status up again with a linear search of achievementList
				// instead of using the status read during sorting.
				if (!GetAchievementView().IsShowType && GetReward(id))		//先判断是否要选中的前提下，然后再判断该条项目是否应该选中
				{
					GetAchievementView().IsShowType = true;
					GetAchievementView().SelectedType = 1;

					IsBreak = true;
				}
				break;

			case 2:
				if (!GetAchievementView().IsShowType && GetReward(id))
				{
					GetAchievementView().IsShowType = true;
					GetAchievementView().SelectedType = 2;

					IsBreak = true;
				}
				break;

			case 3:
				if (!GetAchievementView().IsShowType && GetReward(id))
				{
					GetAchievementView().IsShowType = true;
					GetAchievementView().SelectedType = 3;

					IsBreak = true;
				}
				break;

			default:
				break;
			}

			if (IsBreak)
			{
				break;		//如果有status==1,说明应该选中，跳出循环
			}
		}
	}

	/// <summary>
	/// 加载，默认加载被选中的item（type）
	/// </summary>
	/// <param name="SelectedType"></param>
	private void LoadAchievementItemType(int SelectedType)
	{
		// Adds one row for each OrderStatus id whose type matches, so each grid keeps the
		// claimable, unfinished, claimed order; the grid is repositioned after every add. The Load
		// flag is set only when at least one row matched, so an empty tab is scanned again each
		// time it is selected.
		for (int i = 0; i < GetAchievementView().OrderStatus.Count; i++)
		{
			int tempId = GetAchievementView().OrderStatus[i];
			AchievementEntity tempEntity = AchievementParseXML.GetAchievementEntityById(tempId);

			if (SelectedType == 1 && tempEntity.achievementType == SelectedType)
			{
				GameObject temOb = NGUITools.AddChild(GetAchievementView().CollectionGrid, GetAchievementView().ObAchievementItem);
				temp = temOb.GetComponent<ClickAchievementItem>();
				temp.SetValue(tempId); 

				UIEventListener.Get(temp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
				UIEventListener.Get(temp.CompleteBtn.gameObject).onClick = CompleteClickHandler;

				GetAchievementView().CollectionGrid.GetComponent<UIGrid>().Reposition();
				GetAchievementView().LoadCollection = true;

			}
			else if (SelectedType == 2 && tempEntity.achievementType == SelectedType)
			{
				GameObject temOb = NGUITools.AddChild(GetAchievementView().RunGrid, GetAchievementView().ObAchievementItem);
				temp = temOb.GetComponent<ClickAchievementItem>();
				temp.SetValue(tempId);

				UIEventListener.Get(temp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
				UIEventListener.Get(temp.CompleteBtn.gameObject).onClick = CompleteClickHandler;

				GetAchievementView().RunGrid.GetComponent<UIGrid>().Reposition();
				GetAchievementView().LoadRun = true;
			}
			else if (SelectedType == 3 && tempEntity.achievementType == SelectedType)
			{
				GameObject temOb = NGUITools.AddChild(GetAchievementView().InterestGrid, GetAchievementView().ObAchievementItem);
				temp = temOb.GetComponent<ClickAchievementItem>();
				temp.SetValue(tempId);

				UIEventListener.Get(temp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
				UIEventListener.Get(temp.CompleteBtn.gameObject).onClick = CompleteClickHandler;

				GetAchievementView().InterestGrid.GetComponent<UIGrid>().Reposition();
				GetAchievementView().LoadInterest = true;
			}
		}
	}

	/// <summary>
	/// 判断该条成就是否已经达成，往上传达SelectType,显示该类型成就
	/// status = 0;未完成
	/// status = 1;已完成，可领取
	/// status = 2;已完成，已领取
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	private bool GetReward(int id)	
	{
		bool GetReward = false;				//是否达成

		int temp = UserInfos.GetInstance().achievementList.Count;

		for (int i = 0; i < temp; i++)
		{
			if (UserInfos.GetInstance().achievementList[i].achievementId == id)
			{
				int status = UserInfos.GetInstance().achievementList[i].status;

				if (status == 1)	//已达成，可领取
				{
					GetReward = true;
					break;
				}
			}
		}

		return GetReward;
	}
	#endregion
	
	#region  领取、跳转循环

	/// <summary>
	/// The button is expected to be a direct child of the row, so its parent carries
	/// ClickAchievementItem.
	/// </summary>
	private void RewardClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();

		ClickAchievementItem currentItem = ob.transform.parent.gameObject.GetComponent<ClickAchievementItem>();//先获取该对象然后来判断条件
		UIButton tempButton = currentItem.GetRewardBtn;
		if (!tempButton.enabled)
		{
			return;//如果不可按，则返回
		}

		// The outcome comes back asynchronously through GetAchievementHandler, not as a return
		// value.
		SendNotification(ClickAchievementItemCommand.Name, currentItem.itemId);	//view--->command
	}

	/// <summary>
	/// Passes the achievement's condition id to toCompleteHandler and then destroys the view; with
	/// no handler set, the click only plays the sound.
	/// </summary>
	private void CompleteClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();

		ClickAchievementItem currentItem = ob.transform.parent.gameObject.GetComponent<ClickAchievementItem>();//先获取该对象
		AchievementEntity tempEntity = AchievementParseXML.GetAchievementEntityById(currentItem.itemId);

		if (GetAchievementView().toCompleteHandler != null)
		{
			GetAchievementView().toCompleteHandler(tempEntity.achievementConditionId);	//需要把（跳转到哪一个view）这条信息带到消息回来的地方去
			
			GetAchievementView().DestorySelf();		//销毁自己()，不刷新下面界面
		}
	}

	#endregion
	
	#region  消息回传

	/// <summary>
	/// Reply status 1 and 2 only show a two-second tip; any other status is treated as a successful
	/// claim.
	/// </summary>
	private void GetAchievementHandler(object value)
	{
		ClickAchievementItemResponse result = (ClickAchievementItemResponse)value;

		switch (result.status)
		{
		case 1:		//未完成
			CommonMesgTips.GetInstance().ShowTipsMsg("未完成", 2f);
			break;
		case 2:		//已领取
			CommonMesgTips.GetInstance().ShowTipsMsg("已领取", 2f);
			break;
		default:	//0--完成,刷新内容
			UpdateAchievementItemProperty(result);//更新自己里面道具的属性，只更新自己的item即可
			break;
		}
	}

	#endregion

	#region 刷新相关成就界面中的成就item属性

	/// <summary>
	/// Sets status 2 on every cached entry with this id, so a later rebuild sorts it into the
	/// claimed group. It then looks for the row by id only in the grid for the achievement's type
	/// and calls SetCompleteReward; rows are not re-sorted.
	/// </summary>
	private void UpdateAchievementItemProperty(ClickAchievementItemResponse result)
	{
		/*为了刷新，要先改变内存*/
		int achievementCount = UserInfos.GetInstance().achievementList.Count;  
		for (int i = 0; i < achievementCount; i++)
		{
			int currentAchievementID = UserInfos.GetInstance().achievementList[i].achievementId;
			if (currentAchievementID == result.achievementId)
			{
				UserInfos.GetInstance().achievementList[i].status = 2;
			}
		}

		/*刷新*/
		AchievementEntity tempEntity = AchievementParseXML.GetAchievementEntityById(result.achievementId);
		switch (tempEntity.achievementType)
		{
		case 1:
			int ChildCount = GetAchievementView().CollectionGrid.transform.childCount;
			for (int i = 0; i < ChildCount; i++)
			{
				ClickAchievementItem ob = GetAchievementView().CollectionGrid.transform.GetChild(i).GetComponent<ClickAchievementItem>();
				if (ob.itemId == result.achievementId)//找到对应的itemid即可
				{
					ob.SetCompleteReward();
				}
			}
			break;

		case 2:
			int ChildCount2 = GetAchievementView().RunGrid.transform.childCount;
			for (int i = 0; i < ChildCount2; i++)
			{
				ClickAchievementItem ob = GetAchievementView().RunGrid.transform.GetChild(i).GetComponent<ClickAchievementItem>();
				if (ob.itemId == result.achievementId)//找到对应的itemid即可
				{
					ob.SetCompleteReward();
				}
			}
			break;

		case 3:
			int ChildCount3 = GetAchievementView().InterestGrid.transform.childCount;
			for (int i = 0; i < ChildCount3; i++)
			{
				ClickAchievementItem ob = GetAchievementView().InterestGrid.transform.GetChild(i).GetComponent<ClickAchievementItem>();
				if (ob.itemId == result.achievementId)//找到对应的itemid即可
				{
					ob.SetCompleteReward();
				}
			}
			break;
		}

	}

	#endregion


	#region 销毁

	/// <summary>
	/// Closes through DestorySelfByPrompt(true), unlike CompleteClickHandler, which calls
	/// DestorySelf.
	/// </summary>
	private void DestoryObHandler(GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		GetAchievementView().DestorySelfByPrompt(true);
	}

	#endregion
}
