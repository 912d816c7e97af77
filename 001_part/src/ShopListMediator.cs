/*
 * Wraps a ShopListView in a mediator; it adds no handlers of its own, so its notification
 * interests are only the keys already in HandlerFun.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;

public class ShopListMediator : BaseMediator {

	public static string NAME = "ShopListMediator";
	public ShopListMediator(string mediatorName,object viewComponent)
			:base(mediatorName,viewComponent)
	{
	}
	public ShopListView GetShopListView()
	{
		return ViewComponent as ShopListView;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(HandlerFun.Keys);
	}
}
