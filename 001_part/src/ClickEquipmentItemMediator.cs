/*
 * Mediator for ClickEquipmentItem that gives access to the view through GetClickEquipmentItem. It
 * adds no handlers of its own, so its interest list is whatever HandlerFun already holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using LitJson;
public class ClickEquipmentItemMediator : BaseMediator
{
    public static new  string NAME = "ClickEquipmentItemMediator";

    public ClickEquipmentItemMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
    }

    public ClickEquipmentItem GetClickEquipmentItem()
    {
        return (ClickEquipmentItem)ViewComponent;
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(HandlerFun.Keys);
    }
    void LightBuyedItem(object ob)
    {
    }
}
