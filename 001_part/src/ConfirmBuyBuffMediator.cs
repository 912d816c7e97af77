/*
 * Confirm popup for buying a buff. Yes sends a BuyPropRequest built from the view's Id and Count
 * to BuffEquipmentCommand. The PlayerEquipmentView notification then closes the popup, and No
 * closes it directly. The constructor needs the view's yes and no buttons, which
 * ConfirmBuyBuffView assigns in Awake before creating this mediator in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ConfirmBuyBuffMediator : BaseMediator
{
    public static new string NAME = "ConfirmBuyMediator";

    public ConfirmBuyBuffMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        UIEventListener.Get(GetConfirmBuyBuffView().yes.gameObject).onClick = YesHandler;
        UIEventListener.Get(GetConfirmBuyBuffView().no.gameObject).onClick = NoHandler;
    }

    #region Function
    public ConfirmBuyBuffView GetConfirmBuyBuffView()
    {
        return (ConfirmBuyBuffView)ViewComponent;
    }

    public override IList<string> ListNotificationInterests()
    {
        // The handler is added to HandlerFun before its keys are returned.
        AddToHandlerFunList(GetMainViewNotification.PlayerEquipmentView, YesResponseHandler);
        return new List<string>(HandlerFun.Keys);
    }
    void YesHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        //切换Buff的需要购买（和角色的购买分开发送数据）
        BuyPropRequest request = new BuyPropRequest();
        // Id and Count are read from the view at click time, so the caller must set them before
        // the user confirms.
        request.propId = GetConfirmBuyBuffView().Id;
        request.count = GetConfirmBuyBuffView().Count;
        this.SendNotification(BuffEquipmentCommand.Name, request);
    }
    void YesResponseHandler(object ob)
    {
        if (GetConfirmBuyBuffView().buffType == 4)
        {
            PropVO response = ob as PropVO;
        }
        // The popup closes on every PlayerEquipmentView notification, whatever buffType is.
        GetConfirmBuyBuffView().DestorySelf();
    }
    void NoHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetConfirmBuyBuffView().DestorySelf();
    }
    #endregion

}
