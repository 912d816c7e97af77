/*
 * Links a LuckyEggAnim view to the facade; its notification interests are a fresh copy of the keys
 * HandlerFun holds when asked.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;


public class LuckyEggAnimMediator : BaseMediator {
	public static string NAME = "LuckyEggAnimMediator";
	public LuckyEggAnimMediator(string mediatorName, object viewComponent) 
		: base(mediatorName, viewComponent) {

	}

	public LuckyEggAnim GetLuckyEggAnim() {
		return ViewComponent as LuckyEggAnim;
	}

	public override IList<string> ListNotificationInterests() {
		return new List<string>(this.HandlerFun.Keys);
	}
}
