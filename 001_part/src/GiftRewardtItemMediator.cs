/*
 * Mediator for a GiftRewardtItem row. It declares the keys of HandlerFun as its notification
 * interests and returns the view cast back to GiftRewardtItem.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GiftRewardtItemMediator : BaseMediator
{
    public static string NAME = "GiftRewardtItemMediator";
	public GiftRewardtItemMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) { }

    public GiftRewardtItem GetGiftRewardtItem()
    {
        return ViewComponent as GiftRewardtItem;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(HandlerFun.Keys);
    }
}
