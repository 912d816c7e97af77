/*
 * Mediator for the upgrade screen that turns button clicks into upgrade and purchase requests and
 * reacts to the matching responses. The constructor wires NGUI click handlers on the view's role,
 * car, upgrade, buy, close and gift-bag widgets. Upgrade clicks check the player's corn or diamond
 * balance against the XML cost table. Enough money sends a role or car upgrade command; otherwise
 * a money-shortage panel opens. Notification handlers registered in ListNotificationInterests
 * write new grades into UserInfos.tempPlayerPropVO, then refresh the view and play its effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class UpgradeMediator : BaseMediator
{
	public static string NAME = "UpgradeMediator";

	public UpgradeMediator(string mediatorName, System.Object viewComponent)
		: base(mediatorName, viewComponent)
	{
		// The view component must already be an UpgradeView with these widgets assigned, or these
		// lookups fail.
		UIEventListener.Get(GetUpgradeView().role.gameObject).onClick = roleClickHandler;
		UIEventListener.Get (GetUpgradeView ().car.gameObject).onClick = carClickHandler;
		
		UIEventListener.Get(GetUpgradeView().UpgradeBtn.gameObject).onClick = upgradeClickHandler;
        UIEventListener.Get(GetUpgradeView().BuyBtn.gameObject).onClick = BuyClickHandler;
        UIEventListener.Get(GetUpgradeView().closeBtn.gameObject).onClick = UpgradeDestoryObHandler;
        UIEventListener.Get(GetUpgradeView().superCarBuy.gameObject).onClick = ToGiftBagObHandler;
	}


	/// <summary>
	/// Returns null if the view component is not an UpgradeView.
	/// </summary>
	public UpgradeView GetUpgradeView()
	{
		return ViewComponent as UpgradeView;
	}

	/// <summary>
	/// Selection type 1 is role and 2 is car. upgradeClickHandler branches on this value.
	/// </summary>
	private void roleClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		GetUpgradeView().SelectItem(1);
	}

	private void carClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		GetUpgradeView().SelectItem(2);
	}

	private void PlayBtnMusicEffect()
	{
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
	}

	/// <summary>
	/// Fills the name-to-handler map first, so the returned interest list is exactly the keys just
	/// registered.
	/// </summary>
	override public IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(EquipmentsNotification.RoleUpgradeView, RoleUpgradeHandler);
		AddToHandlerFunList(EquipmentsNotification.CarUpgradeView, CarUpgradeHandler);
        AddToHandlerFunList(GetMainViewNotification.PlayerEquipmentView, UpgradeBuyPropHandler);
        AddToHandlerFunList(GetMainViewNotification.PlayerEquipmentResponse, UpgradeBuyedPropHandler);

		return new List<string>(HandlerFun.Keys);
	}


	private void upgradeClickHandler(GameObject ob)
	{
		// The upgrade cost is looked up by the selected id and current grade. Currency 2 means
		// diamonds; anything else is charged in corn.
		if (GetUpgradeView().SelectType == 1)
		{
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
			RoleGrowUpEntity entity = RoleGrowUpParseXML.GetRoleGrowUpEntityById(GetUpgradeView().SelectID,GetUpgradeView().SelectGrade);
			int temp = UserInfos.GetInstance().cornNum;

			if (entity.currency == 2)
			{
				temp = UserInfos.GetInstance().diamondNum;
			}

			// Affordable when balance minus cost is at least zero. For example, 100 corn against a
			// cost of 100 passes, but 99 does not.
			if (temp - entity.costNum >= 0)
			{
                AudioMngr.GetInstance().PlayEffect("UIEffect/ui_role_car_upgrade");
				this.SendNotification(RoleUpgradeCommand.Name, GetUpgradeView().SelectID);
			}
			else
			{
				// Only the money-shortage panel is shown here; no request is sent.
				ShowBuyMoney(entity.currency);
			}

		}
		else if (GetUpgradeView().SelectType == 2)
		{
			CarGrowUpEntity entity = CarGrowUpParseXML.GetCarGrowUpEntityById(GetUpgradeView().SelectID,GetUpgradeView().SelectGrade);
			int temp = UserInfos.GetInstance().cornNum;

			if (entity.currency == 2)
			{
				temp = UserInfos.GetInstance().diamondNum;
			}

			if (temp - entity.costNum >= 0)
			{
                AudioMngr.GetInstance().PlayEffect("UIEffect/ui_role_car_upgrade");
				this.SendNotification(CarUpgradeCommand.Name, GetUpgradeView().SelectID);
			}
			else
			{
				ShowBuyMoney(entity.currency);
			}

		}


	}

    /// <summary>
    /// Opens the money-shortage panel as a child of the view. Currency 1 gets the corn text and 2
    /// the diamond text. Any other value leaves the panel's text unset.
    /// </summary>
    private void ShowBuyMoney(byte currency)
    {
        GameObject prefab = ResManager.Load("Prefab/Main/MoneyIsNotEnough");
        prefab = NGUITools.AddChild(GetUpgradeView().gameObject, prefab);
        MoneyIsNotEnough panel = prefab.GetComponent<MoneyIsNotEnough>();

        if (currency == 1)
        {
            panel.SetLabelContent("[b]玉米不足，是否需要更多玉米？[-]",1);
        }
        else if (currency == 2)
        {
            panel.SetLabelContent("[b]钻石不足，是否需要更多钻石？[-]", 2);
        }
    }


	/// <summary>
	/// Role responses with status 1, 2 or 3 are ignored silently. Any other status counts as
	/// success and applies the new level.
	/// </summary>
	private void RoleUpgradeHandler(System.Object value)
	{
		RoleUpgradeResponse result  = (RoleUpgradeResponse)value;
		switch (result.status)
		{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			default:
				UpdateRoleProperty(result);
				break;
		}

	}

	/// <summary>
	/// For cars, statuses 1 to 3 show a two-second tip: max level, not enough corn, or not enough
	/// diamonds. Any other status applies the level.
	/// </summary>
	private void CarUpgradeHandler(System.Object value)
	{
		CarUpgradeResponse result = (CarUpgradeResponse)value;

		switch (result.status)
		{
			case 1:
				CommonMesgTips.GetInstance().ShowTipsMsg("已升到最大等级!", 2.0f);
				break;
			case 2:
				CommonMesgTips.GetInstance().ShowTipsMsg("玉米不足!", 2.0f);
				break;
			case 3:
				CommonMesgTips.GetInstance().ShowTipsMsg("钻石不足!", 2.0f);
				break;
			default:
				UpdateCarProperty(result);
				break;
		}

	}

	private void UpdateRoleProperty(RoleUpgradeResponse result)
	{
		UpdateGrade(result.roleId, result.level);

	}

	private void UpdateCarProperty(CarUpgradeResponse result)
	{
		UpdateGrade(result.carId, result.level);
	}

    /// <summary>
    /// Writes the level into every cached prop entry whose id matches, then redraws that prop's
    /// properties and replays the upgrade effect. The cache is updated before the refresh so the
    /// view reads the new grade.
    /// </summary>
    private void UpdateGrade(int popId, byte level)
    {
        for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = UserInfos.GetInstance().tempPlayerPropVO[i];
            if (popId == vo.propId)
            {
                vo.grade = (byte)level;
            }

        }

        GetUpgradeView().RefreshProperty(popId);

        GetUpgradeView().UpgradeEffect.gameObject.SetActive(true);
        GetUpgradeView().UpgradeEffect.Play();
    }



    /// <summary>
    /// Here the prop's currency is a string, "1" for corn and "2" for diamonds. Any other value
    /// does nothing beyond the sound.
    /// </summary>
    private void BuyClickHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_role_car_buy");
        Prop prop = NewPropParseXML.GetPropById(GetUpgradeView().SelectID);
        if (prop.currency == "1")
        {
            // When affordable, a confirmation window opens for one unit of the selected prop. The
            // actual purchase happens from that window.
            if (UserInfos.GetInstance().cornNum - prop.price >= 0)
            {
                GameObject buy = NGUITools.AddChild(GetUpgradeView().gameObject, ResManager.Load("Prefab/Common/ConfirmBuyWindow"));
                GameUtils.PopupComponent(buy);
                ConfirmBuyView buyWindow = buy.GetComponent<ConfirmBuyView>();
                buyWindow.SetPropID(GetUpgradeView().SelectID);
                buyWindow.Count = 1;
            }
            else
            {
                GameObject prefab = ResManager.Load("Prefab/Main/MoneyIsNotEnough");
                prefab = NGUITools.AddChild(GetUpgradeView().gameObject, prefab);
                MoneyIsNotEnough panel = prefab.GetComponent<MoneyIsNotEnough>();

                panel.SetLabelContent("[b]玉米不足，是否需要更多玉米？[-]",1);
            }
        }
        else if (prop.currency == "2")
        {
            if (UserInfos.GetInstance().diamondNum - prop.price >= 0)
            {
                GameObject buy = NGUITools.AddChild(GetUpgradeView().gameObject, ResManager.Load("Prefab/Common/ConfirmBuyWindow"));
                GameUtils.PopupComponent(buy);
                ConfirmBuyView buyWindow = buy.GetComponent<ConfirmBuyView>();
                buyWindow.SetPropID(GetUpgradeView().SelectID);
                buyWindow.Count = 1;
            }
            else
            {
                GameObject prefab = ResManager.Load("Prefab/Main/MoneyIsNotEnough");
                prefab = NGUITools.AddChild(GetUpgradeView().gameObject, prefab);
                MoneyIsNotEnough panel = prefab.GetComponent<MoneyIsNotEnough>();

                panel.SetLabelContent("[b]钻石不足，是否需要更多钻石？[-]",2); 
            }
        }
    }

    /// <summary>
    /// Runs after a successful purchase. It updates the bought count and records the prop in
    /// UserInfos. For type 1 or 2 it shows an unlocked tip; type 3 shows none.
    /// </summary>
    private void UpgradeBuyPropHandler(System.Object ob)
    {
        PropVO proVO = (PropVO)ob;
        GetUpgradeView().UpdatePropBuyNum(proVO.propId, proVO.count);
        UserInfos.GetInstance().AddBuyedProp2List(proVO, 1);

        Prop popModel = NewPropParseXML.GetPropById(proVO.propId);
        switch (popModel.propType)
        {
            case 1:
                CommonMesgTips.GetInstance().ShowTipsMsg("购买成功！角色" + NewPropParseXML.GetPropById(proVO.propId).propName + "已解锁。", 2.0f);
                break;
            case 2:
                CommonMesgTips.GetInstance().ShowTipsMsg("购买成功！车子" + NewPropParseXML.GetPropById(proVO.propId).propName + "已解锁。", 2.0f);
                break;
            case 3:
                break;
        }


        // Order matters here. Status and ordering are updated first, then the grade is set to 1,
        // and only then is the item selected and refreshed, so the refresh shows level 1.
        GetUpgradeView().UpdatePropBuyStatus(false, proVO.propId, popModel.propType);
        GetUpgradeView().OrderBuyedEquipment(GetUpgradeView().SelectType, false);
        SetGrade(proVO.propId);

        GetUpgradeView().UpdataEquipmentSelected(proVO.propId, true, popModel.propType);
        GetUpgradeView().RefreshProperty(proVO.propId);
    }

    /// <summary>
    /// Every cached entry matching the id is reset to grade 1.
    /// </summary>
    private void SetGrade(int popId)
    {
        for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = UserInfos.GetInstance().tempPlayerPropVO[i];
            if (popId == vo.propId)
            {
                vo.grade = (byte)1;
            }
        }
    }

    /// <summary>
    /// Purchase errors: 303 is too few diamonds, 305 too few corn, 302 already owned. Other codes
    /// show no tip.
    /// </summary>
    private void UpgradeBuyedPropHandler(object ob)
    {
        BuyPropResponse result = (BuyPropResponse)ob;
        switch (result.status)
        {
            case 303:
                CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够!", 2.0f);
                break;
            case 305:
                CommonMesgTips.GetInstance().ShowTipsMsg("玉米数不够!", 2.0f);
                break;
            case 302:
                CommonMesgTips.GetInstance().ShowTipsMsg("已经拥有，无需购买!", 2.0f);
                break;
        }
    }

    private void UpgradeDestoryObHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetUpgradeView().DestorySelfByProperty();
    }

    /// <summary>
    /// The view is destroyed first, then the optional gift-bag callback runs if one was set.
    /// </summary>
    private void ToGiftBagObHandler(GameObject gb)
    {
        GetUpgradeView().DestorySelfByProperty();

        if (GetUpgradeView().upToGiftBagShow != null)
        {
            GetUpgradeView().upToGiftBagShow();
        }
    }
}
