/*
 * Drives the gift bag panel as a PureMVC mediator. On construction it loads the row prefabs, picks
 * the tab to open, fills the title tabs and the four gift grids from list data held in UserInfos,
 * and binds the click handlers. Claim clicks send ClickGiftRewardtItemCommand, great gift buy
 * clicks open a payment view, and the first purchase button opens a payment view with fixed goods
 * data. Server replies arrive as the notifications registered in ListNotificationInterests: a
 * reward reply updates the matching state in UserInfos and the matching grid row, then grants
 * props or pets. A purchase success either sends FirstTopupCommand or requests the great gift
 * reward for the row remembered in greatGiftItemHander.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 礼包中间件，用于各个礼包的中间处理，如显示哪个视图，更新视图数据刷新等
/// </summary>
public class GiftBagMediator : BaseMediator {
	/// <summary>
	/// 标题类型道具
	/// </summary>
	public GiftTitleItem giftTitletemp;
	/// <summary>
	/// 礼包道具
	/// </summary>
	public GiftRewardtItem giftRewardTemp;
	/// <summary>
	/// 巨型礼包道具
	/// </summary>
	public GreatGiftItem greatGiftItem;
	/// <summary>
	/// 记录获得的巨大礼包
	/// </summary>
	private GreatGiftItem greatGiftItemHander;
	/// <summary>
	/// 宠物只获取一次
	/// </summary>
	private bool IsGetPet = false;
	/// <summary>
	/// 礼包中间件的名称
	/// </summary>
	public static new string NAME = "GiftBagMediator";
	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="mediatorName">Mediator名称</param>
	/// <param name="viewComponent">view</param>
	public GiftBagMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) {
		// The three prefabs are stored on the view before any grid is filled, because the loaders
		// below instantiate rows from obGreatGiftItem and obGiftRewardItem.
		GetGiftBagView().obGiftRewardItem = ResManager.Load("Prefab/Main/GiftBagSystem/GiftRewardItem") as GameObject;
		GetGiftBagView().obGreatGiftItem = ResManager.Load("Prefab/Main/GiftBagSystem/GreatGiftItem") as GameObject;
		GetGiftBagView().obGetRewardItem = ResManager.Load("Prefab/GetReward/getRewardItem") as GameObject;
		// SelectedType must be set before LoadGiftBagTitleItem runs, since that method marks the
		// matching tab as selected while it builds the tabs.
		if (GetGiftBagView().IsOtherUIBuyGreatGift) {  //从其他UI购买巨大礼包，直接跳到巨大礼包
			GetGiftBagView().SelectedType = 1;
		} else {
			// GetRewardGiftBagShowType returns 0 until the first purchase is done. After that it
			// returns the first of 2, 3 or 4 whose list has a gift in state 1, and falls back to 1
			// if none has.
			GetGiftBagView().SelectedType = GetRewardGiftBagShowType();
		}

		// Tabs are built first, then every grid, then SelectedGiftBagType runs on the view, so the
		// selection is applied only after all content exists. UpdateGiftBag repeats most of this
		// order but skips the great gift grid.
		LoadGiftBagTitleItem();
		LoadGreatGiftBag();
		LoadTopupGiftBag();
		LoadUpgradeGiftBag();
		LoadGameGiftBag();
		GetGiftBagView().SelectedGiftBagType();
		//绑定对应的事件处理函数
		UIEventListener.Get(GetGiftBagView().FirstBuyBtn.gameObject).onClick = FirstBuyClickHandler;
		UIEventListener.Get(GetGiftBagView().FirstTopUpConfirmBtn.gameObject).onClick = FirstTopUpConfirmClickHandler;
		UIEventListener.Get(GetGiftBagView().FirstTopUpShareBtn.gameObject).onClick = FirstTopUpShareClickHandler;
		//点击关闭按钮
		UIEventListener.Get(GetGiftBagView().closeBtn.gameObject).onClick = DestoryObHandler;
	}
	//获取View方法
	public GiftBagView GetGiftBagView() {
		// Casts the view component on each call; the result is null if the component is not a
		// GiftBagView, and every caller here uses it without a check.
		return ViewComponent as GiftBagView;
	}
	/// <summary>
	/// 注册通知
	/// </summary>
	/// <returns>通知列表</returns>
	public override IList<string> ListNotificationInterests() {  
		// The returned interest list is built from the keys of HandlerFun, so pairing a
		// notification with its handler here is what makes the mediator receive it.
		AddToHandlerFunList (EquipmentsNotification.GiftBagFirstTopUpView, GetGiftBagFirstTopHandler);
		AddToHandlerFunList (EquipmentsNotification.GiftBagClickGiftRewardView, GetGiftBagRewardHandler);
		AddToHandlerFunList (GetMainViewNotification.BuyGiftBagSuccess,BuyedtGiftHandler);
		return new List<string>(HandlerFun.Keys);
	}

	#region 初始化礼包

	/// <summary>
	/// 加载礼包类型标签
	/// </summary>
	private void LoadGiftBagTitleItem() {
		GameObject gbTitleItem = (GameObject)ResManager.Load("Prefab/Main/GiftBagSystem/GiftTitleItem");
		// Existing tabs are cleared first because UpdateGiftBag calls this method again, and the
		// tab count can change from five to four between calls.
		GameUtils.ClearUIGrideList(GetGiftBagView().GiftBagTitleGrid, GetGiftBagView().GiftBagTitleGrid.GetComponent<UIGrid>());
		int len = 0;
		// The tab count depends on the first purchase flag. When it is 1, four tabs carry ids 1 to
		// 4. Otherwise a fifth tab with id 0 comes first, and the first purchase page is loaded
		// into the view.
		if (UserInfos.GetInstance().isFinishFirstBuyTopUpGiftBag == 1) {
			len = 4;
		} else {
			len = 5;
			GetGiftBagView().LoadFistTopupBag();
		}
		for (int i = 0; i < len; i++) {
			GameObject gb = NGUITools.AddChild(GetGiftBagView().GiftBagTitleGrid, gbTitleItem);
			giftTitletemp = gb.GetComponent<GiftTitleItem>();
			// In the four tab layout index i maps to tab id i + 1, and in the five tab layout to
			// i. For example, with four tabs i = 0 gives id 1, the type the constructor uses for
			// the great gift tab.
			if (len == 4) {
				giftTitletemp.SetValue(i + 1);
			} else {
				giftTitletemp.SetValue(i);
			}
			if (len == 4) {
				// The selection check uses the same index to id mapping, so exactly the tab whose
				// id equals SelectedType is shown as selected.
				if (i + 1 == GetGiftBagView().SelectedType) {
					giftTitletemp.SetSelectedState(true);
				} else {
					giftTitletemp.SetSelectedState(false);
				}
			} else {
				if (i == GetGiftBagView().SelectedType) {
					giftTitletemp.SetSelectedState(true);
				} else {
					giftTitletemp.SetSelectedState(false);
				}
			}
			//强制排序
			GetGiftBagView().GiftBagTitleGrid.GetComponent<UIGrid>().repositionNow = true;
			//点击标签事件
			UIEventListener.Get(giftTitletemp.gameObject).onClick = this.SelectedTypeHandler;
		}
	}
	/// <summary>
	/// 选中礼包标签处理方法
	/// </summary>
	/// <param name="ob">点击对象</param>
	private void SelectedTypeHandler(GameObject ob) {
		PlayBtnMusicEffect();
		// The handler is bound on the tab's own GameObject, so GiftTitleItem is read from the
		// clicked object itself rather than from its parent.
		GiftTitleItem giftIem = ob.transform.gameObject.GetComponent<GiftTitleItem>();
		// The clicked tab's itemId becomes the selected type. The loop then compares every tab's
		// itemId against it, so the tab count does not matter here.
		GetGiftBagView().SelectedType = giftIem.itemId;
		//根据选中的类型设置为选中状态
		int len = GetGiftBagView().GiftBagTitleGrid.transform.childCount;
		for (int i = 0; i < len; i++) {
			Transform t = GetGiftBagView().GiftBagTitleGrid.transform.GetChild(i);
			GiftTitleItem gItem = t.GetComponent<GiftTitleItem>();
			if (gItem.itemId == GetGiftBagView().SelectedType) {
				gItem.SetSelectedState(true);
			} else {
				gItem.SetSelectedState(false);
			}
		}
		// The view switches its visible page only after the tab states are updated.
		GetGiftBagView().SelectedGiftBagType();
	}

	//播放按钮音效
	private void PlayBtnMusicEffect() {
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
	}
	/// <summary>
	/// 加载巨大礼包
	/// </summary>
	public void LoadGreatGiftBag() {
		// The grid is cleared before rows are added, so calling this method again does not
		// duplicate rows.
		GameUtils.ClearUIGrideList(GetGiftBagView().GreatGrid, GetGiftBagView().GreatGrid.GetComponent<UIGrid>());
		// One row is added per entry of greatGiftBagList, in list order. Unlike the other three
		// grids, these rows are not grouped by state.
		int len = UserInfos.GetInstance().greatGiftBagList.Count;
		for (int i = 0; i < len; i++) {
			int giftId = UserInfos.GetInstance().greatGiftBagList[i].greatGiftId;
			GameObject gb = NGUITools.AddChild(GetGiftBagView().GreatGrid, GetGiftBagView().obGreatGiftItem);
			greatGiftItem = gb.GetComponent<GreatGiftItem>();
			// The row receives the gift id and its state. The buy handler later identifies the
			// gift by the row's itemId.
			greatGiftItem.SetValue(giftId, UserInfos.GetInstance().greatGiftBagList[i].state);
			// GreatGiftBuyClickHandler reads GreatGiftItem from the clicked button's parent, so
			// the Buy button must stay a direct child of the row.
			UIEventListener.Get(greatGiftItem.Buy.gameObject).onClick = GreatGiftBuyClickHandler;
			//强制排序
			GetGiftBagView().GreatGrid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	/// <summary>
	/// 加载充值礼包
	/// </summary>
	public void LoadTopupGiftBag() {
		// The grid is cleared first, so this method can be called again from UpdateGiftBag.
		GameUtils.ClearUIGrideList(GetGiftBagView().TopupGrid, GetGiftBagView().TopupGrid.GetComponent<UIGrid>());
		int len = UserInfos.GetInstance().topUpGiftBagList.Count;

		// Ids are gathered in three passes so that rows are grouped by state: state 1 first, then
		// state 0, then state 2. For example, states [0, 2, 1] for ids [a, b, c] give the order c,
		// a, b. An entry with any other state gets no row.
		List<int> rewardableList = new List<int>();
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().topUpGiftBagList[i].state;
			if (state == 1) {
				rewardableList.Add(UserInfos.GetInstance().topUpGiftBagList[i].TopupGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().topUpGiftBagList[i].state;
			if (state == 0) {
				rewardableList.Add(UserInfos.GetInstance().topUpGiftBagList[i].TopupGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().topUpGiftBagList[i].state;
			if (state == 2) {
				rewardableList.Add(UserInfos.GetInstance().topUpGiftBagList[i].TopupGiftId);
			}
		}

		for (int i = 0; i < rewardableList.Count; i++) {
			int GiftId = rewardableList[i];
			GameObject gb = NGUITools.AddChild(GetGiftBagView().TopupGrid, GetGiftBagView().obGiftRewardItem);
			giftRewardTemp = gb.GetComponent<GiftRewardtItem>();
			// The first argument 2 tags the row as a top-up gift. The same row prefab is used with
			// 3 for upgrade gifts and 4 for game gifts.
			giftRewardTemp.SetValue(2, GiftId);
			// Both buttons sit under the row, and both handlers read GiftRewardtItem from the
			// clicked button's parent.
			UIEventListener.Get(giftRewardTemp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
			UIEventListener.Get(giftRewardTemp.ToCompleteBtn.gameObject).onClick = CompleteClickHandler;
			//强制排序
			GetGiftBagView().TopupGrid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	/// <summary>
	/// 加载升级礼包
	/// </summary>
	public void LoadUpgradeGiftBag() {
		// Uses the same three pass state ordering as LoadTopupGiftBag, applied to
		// upgradeGiftBagList.
		GameUtils.ClearUIGrideList(GetGiftBagView().UpgradeGrid, GetGiftBagView().UpgradeGrid.GetComponent<UIGrid>());
		int len = UserInfos.GetInstance().upgradeGiftBagList.Count;

		List<int> rewardableList = new List<int>();
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().upgradeGiftBagList[i].state;
			if (state == 1) {
				rewardableList.Add(UserInfos.GetInstance().upgradeGiftBagList[i].upgradeGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().upgradeGiftBagList[i].state;
			if (state == 0) {
				rewardableList.Add(UserInfos.GetInstance().upgradeGiftBagList[i].upgradeGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().upgradeGiftBagList[i].state;
			if (state == 2) {
				rewardableList.Add(UserInfos.GetInstance().upgradeGiftBagList[i].upgradeGiftId);
			}
		}

		for (int i = 0; i < rewardableList.Count; i++) {
			int GiftId = rewardableList[i];
			GameObject gb = NGUITools.AddChild(GetGiftBagView().UpgradeGrid, GetGiftBagView().obGiftRewardItem);
			giftRewardTemp = gb.GetComponent<GiftRewardtItem>();
			// Tag 3 marks an upgrade row. CompleteClickHandler relies on the selected tab being 3
			// to look up an upgrade target.
			giftRewardTemp.SetValue(3, GiftId);
			UIEventListener.Get(giftRewardTemp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
			UIEventListener.Get(giftRewardTemp.ToCompleteBtn.gameObject).onClick = CompleteClickHandler;
			//强制排序
			GetGiftBagView().UpgradeGrid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	/// <summary>
	/// 加载游戏礼包
	/// </summary>
	public void LoadGameGiftBag() {
		// Uses the same ordering again for gameGiftBagList, with rows tagged 4.
		GameUtils.ClearUIGrideList(GetGiftBagView().GameGrid, GetGiftBagView().GameGrid.GetComponent<UIGrid>());
		int len = UserInfos.GetInstance().gameGiftBagList.Count;

		List<int> rewardableList = new List<int>();
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().gameGiftBagList[i].state;
			if (state == 1) {
				rewardableList.Add(UserInfos.GetInstance().gameGiftBagList[i].gameGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().gameGiftBagList[i].state;
			if (state == 0) {
				rewardableList.Add(UserInfos.GetInstance().gameGiftBagList[i].gameGiftId);
			}
		}
		for (int i = 0; i < len; i++) {
			int state = UserInfos.GetInstance().gameGiftBagList[i].state;
			if (state == 2) {
				rewardableList.Add(UserInfos.GetInstance().gameGiftBagList[i].gameGiftId);
			}
		}


		for (int i = 0; i < rewardableList.Count; i++) {
			int GiftId = rewardableList[i];
			GameObject gb = NGUITools.AddChild(GetGiftBagView().GameGrid, GetGiftBagView().obGiftRewardItem);
			giftRewardTemp = gb.GetComponent<GiftRewardtItem>();
			giftRewardTemp.SetValue(4, GiftId);
			UIEventListener.Get(giftRewardTemp.GetRewardBtn.gameObject).onClick = RewardClickHandler;
			UIEventListener.Get(giftRewardTemp.ToCompleteBtn.gameObject).onClick = CompleteClickHandler;
			//强制排序
			GetGiftBagView().GameGrid.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	#endregion

	/// <summary>
	/// 领取物品处理方法
	/// </summary>
	/// <param name="ob">点击对象</param>
	private void RewardClickHandler(GameObject ob) {
		PlayBtnMusicEffect();
		// The request type comes from the selected tab, not from the row's tag. The gift id comes
		// from the row's itemId.
		GiftRewardtItem giftIem = ob.transform.parent.gameObject.GetComponent<GiftRewardtItem>();
		ClickGiftRewardtItemRequest request = new ClickGiftRewardtItemRequest();
		request.type = (byte)GetGiftBagView().SelectedType;
		request.giftId = giftIem.itemId;
		// The reply to this request is handled by GetGiftBagRewardHandler, which is registered for
		// GiftBagClickGiftRewardView and casts its data to ClickGiftRewardtItemResponse.
		this.SendNotification(ClickGiftRewardtItemCommand.Name, request);
	}
	/// <summary>
	/// 点击巨型礼包，执行购买业务
	/// </summary>
	/// <param name="ob">点击对象</param>
	private void GreatGiftBuyClickHandler(GameObject ob) {
		PlayBtnMusicEffect();
		// The clicked row is kept in a field because BuyedtGiftHandler needs its itemId when the
		// purchase success notification arrives later.
		greatGiftItemHander = ob.transform.parent.gameObject.GetComponent<GreatGiftItem>();
		// state starts at 1, so a gift id missing from greatGiftBagList opens no payment view.
		// Only a matching entry in state 0 leads to payment.
		int state = 1;
		int count = UserInfos.GetInstance().greatGiftBagList.Count;
		for (int i = 0; i < count; i++) {
			int giftBagId = UserInfos.GetInstance().greatGiftBagList[i].greatGiftId;
			if (giftBagId == greatGiftItemHander.itemId) {
				state = UserInfos.GetInstance().greatGiftBagList[i].state;
				break;
			}
		}
		if (state == 0) {
			// The price comes from the XML entity. The description is set only for ids 801, 802
			// and 803; any other id keeps whatever description GoodsInfo already held.
			GreatGiftbBagEntity gg = GreatGiftbBagParseXML.GetGreatGiftBagEntityById(greatGiftItemHander.itemId);
			GetGiftBagView().GoodsInfo.GoodsId = greatGiftItemHander.itemId;
			GetGiftBagView().GoodsInfo.RMB = gg.GreatGiftCost;
			if (GetGiftBagView().GoodsInfo.GoodsId == 801) {
				GetGiftBagView().GoodsInfo.Description = "超级无敌大礼包";
			} else if (GetGiftBagView().GoodsInfo.GoodsId == 802) {
				GetGiftBagView().GoodsInfo.Description = "飞车赢家大礼包";
			} else if (GetGiftBagView().GoodsInfo.GoodsId == 803) {
				GetGiftBagView().GoodsInfo.Description = "豪华宠物大礼包";
			}

			// Telecom and Unicom builds both use the ChinaMobilePay prefab, and every other
			// platform uses PayUI. Both views receive 2, the same value that BuyedtGiftHandler
			// treats as a great gift purchase.
			if (CheckPlatform.IsTelecomPlatform()) {
				GreatGift_LoadTeleOrUniPayUI();
			} else if (CheckPlatform.IsUnicomPlatform()) {
				GreatGift_LoadTeleOrUniPayUI();
			} else {
				GreatGift_LoadPayUI();
			}
		}
	}
	/// <summary>
	/// 加载电信或者联通支付界面
	/// </summary>
	private void GreatGift_LoadTeleOrUniPayUI() {
		//生成支付界面
		GameObject goPay = NGUITools.AddChild(GetGiftBagView().gameObject, Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject);
		// The payment view is added as a child of the gift bag view, so it sits inside this
		// panel's hierarchy.
		ChinaMobilePayView chinaMobliePayView = goPay.GetComponent<ChinaMobilePayView>();
		chinaMobliePayView.SetPriceValue(GetGiftBagView().GoodsInfo.GoodsId, GetGiftBagView().GoodsInfo.RMB, 2);
	}
	/// <summary>
	/// 加载支付界面
	/// </summary>
	private void GreatGift_LoadPayUI() {
		//生成支付界面
		GameObject goPay = NGUITools.AddChild(GetGiftBagView().gameObject, Resources.Load("Prefab/Pay/PayUI") as GameObject);
		PayUIView payView = goPay.GetComponent<PayUIView>();
		// PayUIView receives the whole GoodsInfo, including the description chosen above.
		payView.SetValue(GetGiftBagView().GoodsInfo, 2);
	}
	/// <summary>
	/// 点击立即完成处理方法
	/// </summary>
	/// <param name="ob">点击对象</param>
	private void CompleteClickHandler(GameObject ob) {
		PlayBtnMusicEffect();
		// The row is found through the button's parent, as in RewardClickHandler.
		GiftRewardtItem giftIem = ob.transform.parent.gameObject.GetComponent<GiftRewardtItem>();
		int type = 0;
		int typeId = 0;

		// Only the upgrade tab (3) looks up a target type and id from UpgradeGiftBagEntity; on
		// other tabs both stay 0.
		if (GetGiftBagView().SelectedType == 3) {
			UpgradeGiftBagEntity upgradeEntity = UpgradeGiftBagParseXML.GetUpgradeGiftBagEntityById(giftIem.itemId);
			type = upgradeEntity.upgradeGiftType;
			typeId = upgradeEntity.upgradeGiftTypeToId;
		}
		// Without a toCompleteHandler on the view, the click only plays the sound and the panel
		// stays open. Otherwise the handler receives the tab and target, and the panel closes.
		if (GetGiftBagView().toCompleteHandler != null) {
			GetGiftBagView().toCompleteHandler(GetGiftBagView().SelectedType, type, typeId);
			GetGiftBagView().DestorySelf();
		}
	}
	/// <summary>
	/// 点击首次礼包购买按钮
	/// </summary>
	/// <param name="gb">点击对象</param>
	void FirstBuyClickHandler(GameObject gb) {
		PlayBtnMusicEffect();
		// The first purchase uses fixed goods data, id 999 and price 5. These are the same numbers
		// FirstBuy_LoadTeleOrUniPayUI passes as literals.
		GetGiftBagView().GoodsInfo.GoodsId = 999;
		GetGiftBagView().GoodsInfo.RMB = 5;
		GetGiftBagView().GoodsInfo.Description = "首充大礼包";
		// Telecom is checked first, then mobile, then Unicom. On the mobile platform the
		// ChinaMobilePay view is used only when a platform login exists and platformType is not
		// the string "false"; otherwise PayUI is used.
		if (CheckPlatform.IsTelecomPlatform()) {
			FirstBuy_LoadTeleOrUniPayUI();
		} else if (CheckPlatform.IsMobilePlatform()) {
			if (PlatformUserInfos.GetInstance().isPlatformLogin && (PlatformUserInfos.GetInstance().platformType != "false")) {
				FirstBuy_LoadChinaMobilepayUI();
			} else {
				FirstBuy_LoadPayUI();
			}
		} else if (CheckPlatform.IsUnicomPlatform()) {
			FirstBuy_LoadTeleOrUniPayUI();
		} else {
			FirstBuy_LoadPayUI();
		}
	}
	/// <summary>
	/// 加载支付界面
	/// </summary>
	private void FirstBuy_LoadPayUI() {
		//生成支付界面
		GameObject goPay = NGUITools.AddChild(GetGiftBagView().gameObject, Resources.Load("Prefab/Pay/PayUI") as GameObject);
		PayUIView payView = goPay.GetComponent<PayUIView>();
		// Type 1 here is the value BuyedtGiftHandler treats as the first purchase, which sends
		// FirstTopupCommand.
		payView.SetValue(GetGiftBagView().GoodsInfo, 1);
	}
	/// <summary>
	/// 加载电信或者联通支付界面
	/// </summary>
	private void FirstBuy_LoadTeleOrUniPayUI() {
		//生成支付界面
		GameObject goPay = NGUITools.AddChild(GetGiftBagView().gameObject, Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject);
		ChinaMobilePayView chinaMobliePayView = goPay.GetComponent<ChinaMobilePayView>();
		// The values are literals rather than GoodsInfo fields, though they equal what
		// FirstBuyClickHandler has just stored.
		chinaMobliePayView.SetPriceValue(999, 5, 1);
	}
	/// <summary>
	/// 加载移动充值界面
	/// </summary>
	private void FirstBuy_LoadChinaMobilepayUI() {
		GameObject gb = NGUITools.AddChild(GetGiftBagView().gameObject, Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject);
		ChinaMobilePayView chinaMobilepayView = gb.GetComponent<ChinaMobilePayView>();
		// The mobile path calls SetValue with only the goods id and type, without a price.
		chinaMobilepayView.SetValue(999, 1);
	}
	/// <summary>
	/// 获得首次充值礼包返回方法
	/// </summary>
	/// <param name="value">首次充值礼包返回值</param>
	void GetGiftBagFirstTopHandler(object value) {
		// Statuses 1 and 2 are ignored. Any other status sets the first purchase flag in UserInfos
		// before showing the reward, and the tab rebuild in UpdateGiftBag reads that flag.
		FirstTopupResponse result = (FirstTopupResponse)value;
		switch (result.status) {
		case 1:
			break;
		case 2:
			break;
		default:
			UserInfos.GetInstance().isFinishFirstBuyTopUpGiftBag = 1;
			ShowFirstTopupReward(result);
			break;
		}
	}
	/// <summary>
	/// 显示首充礼包奖励
	/// </summary>
	/// <param name="result">服务器返回值</param>
	void ShowFirstTopupReward(FirstTopupResponse result) {
		// The reward view is shown first, and then the rewards are added to the player's data.
		GetGiftBagView().ShowFirstTopUpReward();
		GetFirstTopUpRreward(result);
	}
	/// <summary>
	/// 获得首充礼包奖励
	/// </summary>
	public void GetFirstTopUpRreward(FirstTopupResponse result) {
		//获取首次充值时道具奖励
		List<int> firstTopUpGiftBagDict_Keys = new List<int>(FirstTopUpGiftBagParseXML.firstTopUpGiftBagDict.Keys);
		// Every entry of the first purchase table is granted. The response contributes only its
		// pet list.
		for (int i = 0; i < firstTopUpGiftBagDict_Keys.Count; i++) {
			FirstTopUpGiftBagEntity firstEntity = FirstTopUpGiftBagParseXML.GetFirstTopUpGiftBagEntityById(firstTopUpGiftBagDict_Keys[i]);
			// Types 1 and 2 add props: an unknown prop id is added with the configured amount, and
			// a known one is raised through UpdateBuyedPropGrade. Type 3 applies the server pet
			// list once for each type 3 entry in the table. Types 4 to 6 do nothing.
			switch (firstEntity.firstGiftRewardType) {
			case 1:
				PropVO propVO = new PropVO();
				propVO.propId = firstEntity.firstGiftRewardTypeToId;
				propVO.count = 1;
				if (!UserInfos.GetInstance().buyedProp(propVO.propId)) {
					UserInfos.GetInstance().AddBuyedProp2List(propVO, firstEntity.firstGiftRewardNum);
				} else {
					UserInfos.GetInstance().UpdateBuyedPropGrade(propVO.propId, firstEntity.firstGiftRewardNum);
				}
				break;
			case 2:
				PropVO propVO2 = new PropVO();
				propVO2.propId = firstEntity.firstGiftRewardTypeToId;
				propVO2.count = 1;
				if (!UserInfos.GetInstance().buyedProp(propVO2.propId)) {
					UserInfos.GetInstance().AddBuyedProp2List(propVO2, firstEntity.firstGiftRewardNum);
				} else {
					UserInfos.GetInstance().UpdateBuyedPropGrade(propVO2.propId, firstEntity.firstGiftRewardNum);
				}
				break;
			case 3:
				SetRewardPet(result.petList);
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			}
		}
	}
	/// <summary>
	/// 成功购买礼包，刷新对应的礼包
	/// </summary>
	/// <param name="value">购买成功返回值</param>
	private void BuyedtGiftHandler(object value) {
		BuySuccussResponse result = (BuySuccussResponse)value;
		// buyType 1 sends FirstTopupCommand without data. buyType 2 requests the great gift reward
		// for the row remembered in greatGiftItemHander. Any other value is ignored.
		if (result.buyType == 1) {  //判断是否为首次充值，若是首次充值，并不执行下面的方法调用领取接口
			SendNotification(FirstTopupCommand.Name);
		} else if (result.buyType == 2) {  //购买巨大礼包
			GLogger.LogError("GGGGGGGPAY_TYPE_GREATGIFT" + greatGiftItemHander.itemId);
			ClickGiftRewardtItemRequest request = new ClickGiftRewardtItemRequest();
			// The type comes from the selected tab, which the constructor sets to 1 when the panel
			// is opened for a great gift purchase.
			request.type = (byte)GetGiftBagView().SelectedType;
			request.giftId = greatGiftItemHander.itemId;
			SendNotification(ClickGiftRewardtItemCommand.Name, request);
		}
	}
	/// <summary>
	/// 获得礼包奖励返回方法
	/// </summary>
	/// <param name="value">领取礼包奖励返回值</param>
	void GetGiftBagRewardHandler(object value) {
		ClickGiftRewardtItemResponse result = (ClickGiftRewardtItemResponse)value;
		// Statuses 1 and 2 leave everything unchanged. Any other status applies the reward and
		// then refreshes the tab prompts.
		switch (result.status) {
		case 1:
			break;
		case 2:
			break;
		default:
			GetGiftBagItemReward(result);
			HideGiftBagPrompt();
			break;
		}
	}
	/// <summary>
	/// 获取礼包对应物品
	/// </summary>
	/// <param name="result">领取礼包奖励返回值</param>
	void GetGiftBagItemReward(ClickGiftRewardtItemResponse result) {
		// Each branch follows the same steps. It resets IsGetPet, copies the new state into the
		// first matching UserInfos entry, and updates the first matching row in that type's grid.
		// It then grants every reward in the XML entity for the gift id. An unmatched id leaves
		// the list and rows unchanged, but the rewards are still granted.
		int type = result.type;
		switch (type) {
		case 1:
			// The reset happens once per reply, so a gift with several pet reward entries applies
			// the pet list only once.
			IsGetPet = false;
			int countGreatgift = UserInfos.GetInstance().greatGiftBagList.Count;
			int k = 0;
			for (k = 0; k < countGreatgift; k++) {
				int greatId = UserInfos.GetInstance().greatGiftBagList[k].greatGiftId;
				if (greatId == result.giftId) {
					UserInfos.GetInstance().greatGiftBagList[k].state = result.state;
					break;
				}
			}
			//查找UI中对应的巨大礼包，设置为已经购买过
			int countUIGreatGift = GetGiftBagView().GreatGrid.transform.childCount;
			int j = 0;
			GreatGiftItem greatGiftItem;
			for (j = 0; j < countUIGreatGift; j++) {
				greatGiftItem = GetGiftBagView().GreatGrid.transform.GetChild(j).GetComponent<GreatGiftItem>();
				if (greatGiftItem.itemId == result.giftId) {
					// The great gift row is marked as bought with SetBuyed(1), while the other
					// three types call UpdateGetReward on their rows.
					greatGiftItem.SetBuyed(1);
					break;
				}
			}
			GreatGiftbBagEntity greatGiftEntity = GreatGiftbBagParseXML.GetGreatGiftBagEntityById(result.giftId);
			int lenGreat = greatGiftEntity.GreatBagReward.Count;
			for (int i = 0; i < lenGreat; i++) {
				GreatGiftbBagRewardVO vo = greatGiftEntity.GreatBagReward[i];
				GetRewardItembyType(vo.GreatGiftBagRewardType, vo.GreatGiftBagRewardId, vo.GreatGiftBagRewardNum, result);
			}
			//显示奖励
			GetGiftBagView().ShowGreatGiftBagReward(result.giftId);
			break;
		case 2:
			IsGetPet = false;
			int countTopup = UserInfos.GetInstance().topUpGiftBagList.Count;
			int j2 = 0;
			for (j2 = 0; j2 < countTopup; j2++) {
				int topTupId = UserInfos.GetInstance().topUpGiftBagList[j2].TopupGiftId;
				if (topTupId == result.giftId) {
					UserInfos.GetInstance().topUpGiftBagList[j2].state = result.state;
					break;
				}
			}
			//查找UI中对应的充值礼包，更新已经领取内容
			int countTupupItem = GetGiftBagView().TopupGrid.transform.childCount;
			int i2 = 0;
			GiftRewardtItem rtTemp;
			for (i2 = 0; i2 < countTupupItem; i2++) {
				rtTemp = GetGiftBagView().TopupGrid.transform.GetChild(i2).GetComponent<GiftRewardtItem>();
				if (rtTemp.itemId == result.giftId) {
					// Only the first row with this id is updated, matching how the data loop stops
					// at its first match.
					rtTemp.UpdateGetReward();
					break;
				}
			}
			TopUpGiftBagEntity topupGiftEntity = TopupGiftBagParseXML.GetTopUpGiftBagEntityById(result.giftId);
			int len = topupGiftEntity.TopUpGiftBagReward.Count;
			for (int i = 0; i < len; i++) {
				TopUpGiftBagRewardVO vo = topupGiftEntity.TopUpGiftBagReward[i];
				GetRewardItembyType(vo.TopUpGiftBagRewardType, vo.TopUpGiftBagRewardId, vo.TopUpGiftBagRewardNum, result);
			}
			break;
		case 3:
			IsGetPet = false;
			int countUpgrade = UserInfos.GetInstance().upgradeGiftBagList.Count;
			int j3 = 0;
			for (j3 = 0; j3 < countUpgrade; j3++) {
				int upgradeId = UserInfos.GetInstance().upgradeGiftBagList[j3].upgradeGiftId;
				if (upgradeId == result.giftId) {
					UserInfos.GetInstance().upgradeGiftBagList[j3].state = result.state;
					break;
				}
			}
			//查找UI中对应的冲级礼包，更新已经领取内容
			int countUpgradeItem = GetGiftBagView().UpgradeGrid.transform.childCount;
			int i3 = 0;
			GiftRewardtItem utTemp;
			for (i3 = 0; i3 < countUpgradeItem; i3++) {
				utTemp = GetGiftBagView().UpgradeGrid.transform.GetChild(i3).GetComponent<GiftRewardtItem>();
				if (utTemp.itemId == result.giftId) {
					utTemp.UpdateGetReward();
					break;
				}
			}
			UpgradeGiftBagEntity upgradeGiftEntity = UpgradeGiftBagParseXML.GetUpgradeGiftBagEntityById(result.giftId);
			int lenUgard = upgradeGiftEntity.UpgradeGiftBagReward.Count;
			for (int i = 0; i < lenUgard; i++) {
				UpgradeGiftBagRewardVO vo = upgradeGiftEntity.UpgradeGiftBagReward[i];
				GetRewardItembyType(vo.UpgradeGiftBagRewardType, vo.UpgradeGiftBagRewardId, vo.UpgradeGiftBagRewardNum, result);
			}
			break;
		case 4:
			IsGetPet = false;
			int countGame = UserInfos.GetInstance().gameGiftBagList.Count;
			int j4 = 0;
			for (j4 = 0; j4 < countGame; j4++) {
				int gameId = UserInfos.GetInstance().gameGiftBagList[j4].gameGiftId;
				if (gameId == result.giftId) {
					UserInfos.GetInstance().gameGiftBagList[j4].state = result.state;
					break;
				}
			}
			//查找UI中对应的游戏礼包，更新已经领取内容
			int countGameItem = GetGiftBagView().GameGrid.transform.childCount;
			int i4 = 0;
			GiftRewardtItem ltTemp;
			for (i4 = 0; i4 < countGameItem; i4++) {
				ltTemp = GetGiftBagView().GameGrid.transform.GetChild(i4).GetComponent<GiftRewardtItem>();
				if (ltTemp.itemId == result.giftId) {
					ltTemp.UpdateGetReward();
					break;
				}
			}
			GameGiftBagEntity gameGiftEntity = GameGiftParseXML.GetGameGiftBagEntityById(result.giftId);
			int lenGame = gameGiftEntity.GameGiftBagReward.Count;
			for (int i = 0; i < lenGame; i++) {
				GameGiftBagRewardVO vo = gameGiftEntity.GameGiftBagReward[i];
				GetRewardItembyType(vo.GameGiftBagRewardType, vo.GameGiftBagRewardId, vo.GameGiftBagRewardNum, result);
			}
			break;
		}
	}
	/// <summary>
	/// 隐藏礼包可领取提示
	/// </summary>
	private void HideGiftBagPrompt() {
		// The tab count tells which layout is in use. With four tabs ids start at 1, so the offset
		// turns a child index into a tab id; with five tabs the index and id are equal.
		int len = GetGiftBagView().GiftBagTitleGrid.transform.childCount;
		int offset = 0;
		if (len == 4) {
			offset = 1;
		} else {
			offset = 0;
		}
		for (int i1 = 0; i1 < len; i1++) {
			Transform child = GetGiftBagView().GiftBagTitleGrid.transform.GetChild(i1);
			GiftTitleItem gItem = child.GetComponent<GiftTitleItem>();
			// For example, in the four tab layout child 0 is asked to hide the prompt for id 1.
			gItem.HideGiftBagPrompt(i1 + offset);
		}
	}
	/// <summary>
	/// 根据物品类型增加物品属性
	/// </summary>
	/// <param name="Type">类型</param>
	/// <param name="GiftId">礼包ID</param>
	/// <param name="GiftNum">礼包中物品数量</param>
	void GetRewardItembyType(int Type, int GiftId, int GiftNum, ClickGiftRewardtItemResponse result) {
		// Types 1 and 2 share the same add or increase logic on the bought prop list. Type 3
		// applies the server pet list at most once per reply through IsGetPet. Types 4 to 6, and
		// any value outside 1 to 6, have no effect.
		switch (Type) {
		case 1:  //道具
			PropVO propvo1 = new PropVO();
			propvo1.propId = GiftId;
			propvo1.count = 1;
			if (!UserInfos.GetInstance().buyedProp(propvo1.propId)) {//不包含道具
				UserInfos.GetInstance().AddBuyedProp2List(propvo1, GiftNum);
			} else {
				UserInfos.GetInstance().UpdateBuyedPropGrade(propvo1.propId, GiftNum);
			}
			break;
		case 2:  //材料
			PropVO propvo2 = new PropVO();
			propvo2.propId = GiftId;
			propvo2.count = 1;
			if (!UserInfos.GetInstance().buyedProp(propvo2.propId)) {//不包含道具
				UserInfos.GetInstance().AddBuyedProp2List(propvo2, GiftNum);
			} else {
				UserInfos.GetInstance().UpdateBuyedPropGrade(propvo2.propId, GiftNum);
			}
			break;
		case 3:  //宠物
			if (!IsGetPet) {
				SetRewardPet(result.petList);
				IsGetPet = true;
			}
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		}
	}
	/// <summary>
	/// 设置礼包宠物奖励
	/// </summary>
	/// <param name="petlist">宠物列表</param>
	void SetRewardPet(List<PlayerpetVO> petlist) {
		// Each server pet is added as a new PlayerpetVO if the player does not have it. Otherwise
		// its skills, same count and promote state overwrite the first stored entry with that id.
		for (int i = 0; i < petlist.Count; i++) {
			if (!UserInfos.GetInstance().IsBuyedPet(petlist[i].petId)) {
				PlayerpetVO playerpetvo = new PlayerpetVO();
				playerpetvo.petId = petlist[i].petId;
				playerpetvo.skillDict = petlist[i].skillDict;
				playerpetvo.petSameCount = petlist[i].petSameCount;
				playerpetvo.promoteState = petlist[i].promoteState;
				UserInfos.GetInstance().buyPlayerPetList.Add(playerpetvo);
			} else {
				int count = UserInfos.GetInstance().buyPlayerPetList.Count;
				for (int j = 0; j < count; j++) {
					if (UserInfos.GetInstance().buyPlayerPetList[j].petId == petlist[i].petId) {
						UserInfos.GetInstance().buyPlayerPetList[j].skillDict = petlist[i].skillDict;
						UserInfos.GetInstance().buyPlayerPetList[j].petSameCount = petlist[i].petSameCount;
						UserInfos.GetInstance().buyPlayerPetList[j].promoteState = petlist[i].promoteState;
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// 点击首次充值，确定按钮处理
	/// </summary>
	/// <param name="value"></param>
	private void FirstTopUpConfirmClickHandler(object value) {
		PlayBtnMusicEffect();
		// The first purchase reward popup is hidden and the tabs and grids are rebuilt. Once the
		// flag set by GetGiftBagFirstTopHandler is 1, four tabs are built.
		GetGiftBagView().FirstTopUpRewardShow.gameObject.SetActive(false);
		UpdateGiftBag();
	}
	/// <summary>
	/// 首次充值分享处理
	/// </summary>
	/// <param name="value"></param>
	private void FirstTopUpShareClickHandler(object value) {
		PlayBtnMusicEffect();
		// The view shows its reward share page; no data changes here.
		GetGiftBagView().ShowRewardShare();
	}

	#region 响应完成
	/// <summary>
	/// 更新界面数据
	/// </summary>
	private void UpdateGiftBag() {
		// Recomputes the default tab and reloads every grid except the great gift grid, whose rows
		// are not rebuilt here.
		GetGiftBagView().SelectedType = GetRewardGiftBagShowType();
		LoadGiftBagTitleItem();
		LoadTopupGiftBag();
		LoadUpgradeGiftBag();
		LoadGameGiftBag();
		GetGiftBagView().SelectedGiftBagType();
	}
	#endregion

	/// <summary>
	/// 根据条件查找可以领取的类型，默认显示类型
	/// </summary>
	/// <returns></returns>
	private int GetRewardGiftBagShowType() {
		// Returns 0 while the first purchase is unfinished. Otherwise it starts from 1 and checks
		// the top-up, upgrade and game lists in that order, returning 2, 3 or 4 for the first list
		// that holds any gift in state 1. For example, with no top-up gift in state 1 but one
		// upgrade gift in state 1, the result is 3.
		int showType = 0;
		bool isReward = false;
		//已购买首充礼包
		if (UserInfos.GetInstance().isFinishFirstBuyTopUpGiftBag == 1) {
			showType = 1;
			int HasTopupbagCcount = UserInfos.GetInstance().topUpGiftBagList.Count;
			//充值礼包
			if (!isReward) {
				for (int i = 0; i < HasTopupbagCcount; i++) {
					int state = UserInfos.GetInstance().topUpGiftBagList[i].state;
					if (state == 1) {
						isReward = true;
						showType = 2;
						break;
					}
				}
			}
			//升级礼包
			if (!isReward) {
				int HasUpgradebagCount = UserInfos.GetInstance().upgradeGiftBagList.Count;
				for (int i = 0; i < HasUpgradebagCount; i++) {
					int state = UserInfos.GetInstance().upgradeGiftBagList[i].state;
					if (state == 1) {
						isReward = true;
						showType = 3;
						break;
					}
				}
			}
			//游戏礼包
			if (!isReward) {
				int HasGamebagCount = UserInfos.GetInstance().gameGiftBagList.Count;
				for (int i = 0; i < HasGamebagCount; i++) {
					int state = UserInfos.GetInstance().gameGiftBagList[i].state;
					if (state == 1) {
						isReward = true;
						showType = 4;
						break;
					}
				}
			}
		}
		return showType;
	}
	/// <summary>
	/// 销毁对象处理方法
	/// </summary>
	void DestoryObHandler(GameObject gb) {
		// Clears the guide pay manager's special UI to None so it does not stay set after the
		// panel closes.
		if (GuidePayManage.GetInstance().specialUI != SpecialUI.None) { GuidePayManage.GetInstance().specialUI = SpecialUI.None; }
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// Closes through the view's DestorySelfByPrompt with true, while CompleteClickHandler
		// calls DestorySelf instead.
		GetGiftBagView().DestorySelfByPrompt (true);
	}
}
