/*
 * Confirm popup for unlocking a prop. Yes sends a BuyPropRequest with the view's Id and Count to
 * PlayerEquipmentCommand. The PlayerEquipmentView notification closes the popup, and No closes it
 * after playing the click sound. The view registers this mediator in Start, after its Awake has
 * assigned the yes and no buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ConfirmBuyMediator : BaseMediator
{
    public static new string NAME = "ConfirmBuyMediator";

    public ConfirmBuyMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        UIEventListener.Get(GetConfirmBuyView().yes.gameObject).onClick = YesHandler;
        UIEventListener.Get(GetConfirmBuyView().no.gameObject).onClick = NoHandler;
    }

    #region Function
    public ConfirmBuyView GetConfirmBuyView()
    {
        return (ConfirmBuyView)ViewComponent;
    }

    public override IList<string> ListNotificationInterests()
    {
        // The mediator closes on the result notification rather than on the click, so the popup
        // stays up until the purchase is answered.
        AddToHandlerFunList(GetMainViewNotification.PlayerEquipmentView, YesResponseHandler);
        return new List<string>(HandlerFun.Keys);
    }
    void YesHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        BuyPropRequest request = new BuyPropRequest();
        request.propId = GetConfirmBuyView().Id;
        request.count = GetConfirmBuyView().Count;
        // Count is sent as stored on the view; nothing in this view assigns it beyond its initial
        // 0.
        this.SendNotification(PlayerEquipmentCommand.Name, request);
    }
    void YesResponseHandler(object ob)
    {
        GetConfirmBuyView().DestorySelf();
    }
    void NoHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetConfirmBuyView().DestorySelf();
    }
    #endregion

}
