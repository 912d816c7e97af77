/*
 * Mediator for a GiftRewardItemElement. Its interests are taken from the keys of HandlerFun, and
 * GetGiftRewardItemElementView returns the view cast back to its own type.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GiftRewardItemElementMediator : BaseMediator
{
    public static string NAME = "GiftRewardItemElementMediator";
	public GiftRewardItemElementMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) { }

    public GiftRewardItemElement GetGiftRewardItemElementView()
    {
        return ViewComponent as GiftRewardItemElement ;
    }

    public override IList<string> ListNotificationInterests()
    {
        // A new list is built from the keys, so callers get a copy rather than the live key
        // collection.
        return new List<string>(HandlerFun.Keys);
    }
}
