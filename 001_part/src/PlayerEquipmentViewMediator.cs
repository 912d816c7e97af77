/*
 * Drives the equipment screen for driver, car and wheel items. Buying only checks the balance and
 * opens either a confirm window or a not-enough window. The purchase result and the equip result
 * arrive later as notifications. Closing the screen, or going to the gift bag, uses the view's buy
 * status and the current slot ids in UserInfos to decide between a local equip and sending
 * HandleProp0Command. Successful equip responses update UserInfos and CarConfig, then
 * RefreshShowPanel calls the view's show callback and destroys the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using LitJson;

/**
   此页面不在对行为做处理，交由command操作
 */
public class PlayerEquipmentViewMediator : BaseMediator
{
	public static string NAME = "EquipmentsViewMediator";

	public PlayerEquipmentViewMediator (string mediatorName, object viewComponent)
		: base (mediatorName, viewComponent)
	{
		// These bindings read the view's button fields, so the view must have them assigned before
		// this mediator is constructed.
		UIEventListener.Get(GetPlayerEquipmentsView().buyBtn.gameObject).onClick = BuyEquipmentHandler;
		UIEventListener.Get(GetPlayerEquipmentsView().closeBtn.gameObject).onClick = DestoryObHandler;
		UIEventListener.Get(GetPlayerEquipmentsView().superCarBuy.gameObject).onClick = ToGiftBagObHandler;
	}

	public override IList<string> ListNotificationInterests ()
	{
		AddToHandlerFunList (GetMainViewNotification.PlayerEquipmentView, BuyPropHandler);
		AddToHandlerFunList (GetMainViewNotification.HandleProp0View, HandlePropHandler);
		AddToHandlerFunList (GetMainViewNotification.PlayerEquipmentResponse, BuyedPropHandler);
		return new List<string> (HandlerFun.Keys);
	}

	public PlayerEquipmentView GetPlayerEquipmentsView ()
	{
		return ViewComponent as PlayerEquipmentView;
	}


	private void BuyEquipmentHandler (GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_role_car_buy");
		Prop prop = NewPropParseXML.GetPropById (GetPlayerEquipmentsView ().tempEquipmentID);
		if (prop.currency == "1") {//玉米
			// A balance equal to the price passes: cornNum 300 and price 300 gives 0, which is >=
			// 0, so the confirm window opens. A currency other than "1" or "2" does nothing after
			// the click sound.
			if (UserInfos.GetInstance ().cornNum - prop.price >= 0) {
				GameObject confirmWindow = NGUITools.AddChild(this.GetPlayerEquipmentsView().gameObject,ResManager.Load("Prefab/Common/ConfirmBuyWindow"));
				GameUtils.PopupComponent(confirmWindow, null, false, 1000);
				ConfirmBuyView viewItem = confirmWindow.GetComponent<ConfirmBuyView>();
				viewItem.SetPropID (this.GetPlayerEquipmentsView ().tempEquipmentID);
				viewItem.Count = 1;

			} else {
				GameObject buyMoneyIsNotEnough = ResManager.Load ("Prefab/Main/MoneyIsNotEnough");
				buyMoneyIsNotEnough = NGUITools.AddChild (this.GetPlayerEquipmentsView ().gameObject, buyMoneyIsNotEnough);
				MoneyIsNotEnough viewItem = buyMoneyIsNotEnough.GetComponent<MoneyIsNotEnough> ();
				// The second argument matches this branch's currency code: 1 here, 2 in the
				// diamond branch.
				viewItem.SetLabelContent ("[b]玉米不足，是否需要更多玉米？[-]", 1);
			}
		} else if (prop.currency == "2") {
			if (UserInfos.GetInstance ().diamondNum - prop.price >= 0) {
				GameObject confirmWindow = NGUITools.AddChild(this.GetPlayerEquipmentsView().gameObject,ResManager.Load("Prefab/Common/ConfirmBuyWindow"));
				GameUtils.PopupComponent(confirmWindow, null, false, 1000);
				ConfirmBuyView viewItem = confirmWindow.GetComponent<ConfirmBuyView>();
				viewItem.SetPropID (this.GetPlayerEquipmentsView ().tempEquipmentID);
				viewItem.Count = 1;
			} else {
				GameObject buyMoneyIsNotEnough = ResManager.Load ("Prefab/Main/MoneyIsNotEnough");
				buyMoneyIsNotEnough = NGUITools.AddChild (this.GetPlayerEquipmentsView ().gameObject, buyMoneyIsNotEnough);
				MoneyIsNotEnough viewItem = buyMoneyIsNotEnough.GetComponent<MoneyIsNotEnough> ();
				viewItem.SetLabelContent ("[b]钻石不足，是否需要更多钻石？[-]", 2);
			}
		}
	}

	//处理购买道具的逻辑，之后由服务器来处理
	private void BuyPropHandler (object ob)
	{
		// Expects a PropVO payload; any other type throws InvalidCastException at this cast.
		PropVO obj = (PropVO)ob;
		this.GetPlayerEquipmentsView ().UpdatePropBuyStatus (false, obj.propId);
		this.GetPlayerEquipmentsView ().UpdatePropBuyNum (obj.propId, obj.count);
		//道具购买成功，更新用户玉米数和钻石数
		UserInfos.GetInstance ().AddBuyedProp2List (obj, 1);
		Prop _prop = NewPropParseXML.GetPropById (obj.propId);
		//购买完道具后的提示
		SkillGuideTips(obj.propId);
		// Only propType 1, 2 and 3 show a tip; other types skip it but still run the reorder,
		// grade and selection steps below.
		switch (_prop.propType) {
		case 1:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("购买成功！角色" + NewPropParseXML.GetPropById (obj.propId).propName + "已解锁。", 2);
			break;
		case 2:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("购买成功！车子" + NewPropParseXML.GetPropById (obj.propId).propName + "已解锁。", 2);
			break;
		case 3:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("购买成功！轮胎" + NewPropParseXML.GetPropById (obj.propId).propName + "已解锁。", 2);
			break;
		}
		this.GetPlayerEquipmentsView ().OrderBuyedEquipment (this.GetPlayerEquipmentsView ().equipType);
		SetGrade (obj.propId);
		this.GetPlayerEquipmentsView ().UpdataEquipmentSelected (obj.propId, true);
	}

	//购买技能后进入调整道具装备
	private void SkillGuideTips(int driverId)
	{
		// Only ids 10001 to 10006 set a guide flag, each its own; any other id leaves all flags as
		// they are.
		switch(driverId)
		{
		case 10001:
			GameGuideManage.GetInstance().drive1Skill_Guide = 1;
			break;
		case 10002:	
			GameGuideManage.GetInstance().drive2Skill_Guide = 1;
			break;
		case 10003:
			GameGuideManage.GetInstance().drive3Skill_Guide = 1;
			break;	
		case 10004:	
			GameGuideManage.GetInstance().drive4Skill_Guide = 1;
			break;
		case 10005:	
			GameGuideManage.GetInstance().drive5Skill_Guide = 1;
			break;
		case 10006:	
			GameGuideManage.GetInstance().drive6Skill_Guide = 1;
		  	break;
		}
	}
	//把等级设置为1
	private void SetGrade (int popId)
	{
		// Every entry with a matching propId is set, so duplicates are all updated; if nothing
		// matches, the list is left unchanged.
		for (int i=0; i<UserInfos.GetInstance().tempPlayerPropVO.Count; i++) {
			PlayerPropVO obj = UserInfos.GetInstance ().tempPlayerPropVO [i];
			if (popId == obj.propId) {
				obj.grade = 1;
			}
		}
	}

	//处理购买未成功的情况
	private void BuyedPropHandler (object ob)
	{
		// Only statuses 303, 305 and 302 show a tip; any other status is ignored. Code 302 shows a
		// different tip here than in HandlePropHandler, so status codes are read per response
		// type.
		BuyPropResponse result = (BuyPropResponse)(ob);
		switch (result.status) {
		case 303:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("钻石数量不够!", 2);
			break;
		case 305:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("玉米数不够!", 2);
			break;
		case 302:
			CommonMesgTips.GetInstance ().ShowTipsMsg ("已经拥有，无需购买!", 2);
			break;
		}
	}
	//关闭当前显示窗口
	private void DestoryObHandler (GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		ChangePlayerEquipments ();
	}

	private void ChangePlayerEquipments ()
	{
		// A false buy status for the selected item leads into the equip-change branch. A true
		// status only resets hasBuyedPropId to the current id of the view's slot and refreshes.
		if (!GetPlayerEquipmentsView().GetPropBuyStatus(GetPlayerEquipmentsView().tempEquipmentID)) {//修改角色所选装备
			HandleProp0Request _request = new HandleProp0Request ();
			_request.propId = GetPlayerEquipmentsView().tempEquipmentID;
			if(_request.propId == UserInfos.GetInstance().driverNowPropId || _request.propId == UserInfos.GetInstance().carNowPropId || _request.propId == UserInfos.GetInstance().wheelNowPropId)
			{
				// For equipType 1, 2 or 3, hasBuyedPropId becomes the selected id; any other
				// equipType leaves it unchanged, but the panel still refreshes.
				switch(GetPlayerEquipmentsView().equipType)
				{
				case 1:					
					UserInfos.GetInstance().hasBuyedPropId = _request.propId;
					break;
				case 2:					
					UserInfos.GetInstance().hasBuyedPropId = _request.propId;
					break;
				case 3:					
					UserInfos.GetInstance().hasBuyedPropId = _request.propId;
					break;
				}				
				RefreshShowPanel();
			}
			else
			{
				// This path does not call RefreshShowPanel itself; HandlePropHandler calls it once
				// a HandleProp0View notification arrives.
				_request.handleType = 1;
				//发送给服务器验证该道具是否存在购买
				SendNotification (HandleProp0Command.Name, _request);
			}
		} else {//表示角色已拥有这个道具，直接装备到车上，不需要请求服务器		 

			switch(GetPlayerEquipmentsView().equipType){
			case 1:
				UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().driverNowPropId;
				break;
			case 2:
				UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().carNowPropId;
				break;
			case 3:
				UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().wheelNowPropId;
				break;
			}
			RefreshShowPanel();
		}
	}

	//前往钻石大礼包的步骤
	private void ToGiftBagObHandler (GameObject gb)
	{
		// The equip step runs first, so toGiftBagShow fires after any show callback that
		// RefreshShowPanel already made.
		ChangePlayerEquipments();
		if (GetPlayerEquipmentsView ().toGiftBagShow != null) {
			GetPlayerEquipmentsView ().toGiftBagShow ();
		}
	}

	//处理服务器返回装备的道具
	private void HandlePropHandler (object ob)
	{
		HandleProp0Response result = (HandleProp0Response)ob;
		// A propId of 0 or an isEquiped of 0 ends the handler with no refresh and no notification.
		if (result.propId == 0 || result.isEquiped == 0) {
			//表示没有玩家没有使用道具
		} else {
			Prop _prop = NewPropParseXML.GetPropById (result.propId);
			if (_prop.propType == 1) {//玩家时间
				// Statuses 300 and 302 only show a tip; any other status counts as success and
				// applies the item.
				switch (result.status) {
				case 300:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("道具不存在!", 2);
					break;
				case 302:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("钻石数量不够!", 2);
					break;
				default:
					// Type 1 passes the previous hasBuyedPropId to PlayerHadEquipment and only
					// then stores the new id. Types 2 and 3 store first, so they pass
					// result.propId.
					UserInfos.GetInstance().PlayerHadEquipment(result, UserInfos.GetInstance().hasBuyedPropId);
					UserInfos.GetInstance().hasBuyedPropId = result.propId;
					UserInfos.GetInstance().RefreshCurrentEquipmentInRangList(result.propId);
					CarConfig.GetInstance().playerProp_flyTime = _prop.value;
					break;
				}
			} else if (_prop.propType == 2) {//车子
				switch (result.status) {
				case 300:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("道具不存在!", 2);
					break;
				case 302:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("钻石数量不够!", 2);
					break;
				default:
					UserInfos.GetInstance().hasBuyedPropId = result.propId;
					UserInfos.GetInstance().PlayerHadEquipment(result, UserInfos.GetInstance().hasBuyedPropId);
					UserInfos.GetInstance().RefreshCurrentEquipmentInRangList(result.propId);
					CarConfig.GetInstance().reduceCarProp_pauseTime = _prop.value;
					break;
				}
			} else if (_prop.propType == 3){//轮胎
				switch (result.status) {
				case 300:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("道具不存在!", 2);
					break;
				case 302:
					CommonMesgTips.GetInstance ().ShowTipsMsg ("钻石数量不够!", 2);
					break;
				default:
					UserInfos.GetInstance().hasBuyedPropId = result.propId;
					UserInfos.GetInstance().PlayerHadEquipment(result, UserInfos.GetInstance().hasBuyedPropId);
					UserInfos.GetInstance().RefreshCurrentEquipmentInRangList(result.propId);
					CarConfig.GetInstance().reduceWheelProp_pauseTime = _prop.value;
					break;
				}
			}
			// These two steps run for every response that gets past the first check, including
			// statuses 300 and 302 and prop types outside 1 to 3.
			RefreshShowPanel();
			SendNotification (GetMainViewNotification.HasFriendToRefreshRangeList,this.GetPlayerEquipmentsView());
		}
	}

	//刷新显示界面
	private void RefreshShowPanel ()
	{
		// If no show callback is set, the view is neither shown nor destroyed.
		if (GetPlayerEquipmentsView().show != null) {
			GetPlayerEquipmentsView ().show ();
			GetPlayerEquipmentsView ().DestorySelf ();
		}
	}
}
