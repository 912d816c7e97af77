/*
 * Mediator for GiftTitleItem. Its notification interests are a fresh list built from the keys of
 * HandlerFun, and GetGiftTitleItemView casts the stored view component back.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GiftTitleItemMediator : BaseMediator
{
    public static string NAME = "GiftTitleItemMediator";
    public GiftTitleItemMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) { }

    public GiftTitleItem GetGiftTitleItemView()
    {
        return ViewComponent as GiftTitleItem;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(HandlerFun.Keys);
    }
}
