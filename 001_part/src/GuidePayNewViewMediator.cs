/*
 * Mediator for GuidePayNewView that handles its close, open and toggle clicks. The toggle saves or
 * clears today's day of the month in PlayerPrefs under a key chosen by the view's
 * openSpecialUIType. Close runs the view's callback, resets GuidePayManage's pending special UI
 * and destroys the view; open sends OpenSpecialUI with the view as body and then destroys it.
 * Destroying the view triggers its OnDestroy, which removes this mediator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class GuidePayNewViewMediator: BaseMediator
{
	public static string NAME = "GuidePayNewViewMediator";

    public GuidePayNewViewMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
		// The view's Awake must already have filled these widgets, which holds since the view
		// creates this mediator in Start.
		UIEventListener.Get (GetGuidePayNewView ().closeBtn.gameObject).onClick = CloseHandler;
		UIEventListener.Get (GetGuidePayNewView ().openBtn.gameObject).onClick = OpenHandler;
		UIEventListener.Get(GetGuidePayNewView().toggle.gameObject).onClick = ToggleHandler;
    }


	public GuidePayNewView GetGuidePayNewView(){
		return ViewComponent as GuidePayNewView;
	}

    public override IList<string> ListNotificationInterests()
    {
        List<string> ret = new List<string>(HandlerFun.Keys);
        return ret;
    }

	/// <summary>
	/// The stored value is only DateTime.Now.Day, from 1 to 31, so a save on the 5th matches the
	/// 5th of any month.
	/// </summary>
	private void ToggleHandler(GameObject ob){
		if (GetGuidePayNewView ().openSpecialUIType == SpecialUI.RoleUI) {
			if (GetGuidePayNewView ().toggle.value) {
				PlayerPrefs.SetInt("RoleDay",DateTime.Now.Day);
			} else {
				PlayerPrefs.DeleteKey("RoleDay");
			}
		} else if (GetGuidePayNewView ().openSpecialUIType == SpecialUI.CarUI) {
			if (GetGuidePayNewView ().toggle.value) {
				PlayerPrefs.SetInt("CarDay",DateTime.Now.Day);
			} else {
				PlayerPrefs.DeleteKey("CarDay");
			}
		} 
		
		// GiftBagUI gets its own if rather than an else branch, but the outcome is the same
		// because the types do not overlap.
		if(GetGuidePayNewView().openSpecialUIType == SpecialUI.GiftBagUI)
		{
			if (GetGuidePayNewView().toggle.value) {
				PlayerPrefs.SetInt("GiftDay",DateTime.Now.Day);
			} else {
				PlayerPrefs.DeleteKey("GiftDay");
			}
		}
	}

	private void CloseHandler(GameObject ob){
		AudioMngr.GetInstance ().PlayEffect ("UIEffect/ui_menu_button_01");
		// The callback runs before specialUI is reset and the view is destroyed.
		if (GetGuidePayNewView ().guidePayTipCallBack != null) {
			GetGuidePayNewView ().guidePayTipCallBack();
		}
		GuidePayManage.GetInstance().specialUI = SpecialUI.None;
		GetGuidePayNewView ().DestroySelf ();
	}

	private void OpenHandler(GameObject ob){
		// For role and car screens the callback is cleared first, so it cannot run once the
		// special UI opens.
		if (GetGuidePayNewView ().openSpecialUIType == SpecialUI.RoleUI || GetGuidePayNewView ().openSpecialUIType == SpecialUI.CarUI) {
			if (GetGuidePayNewView ().guidePayTipCallBack != null) {
				GetGuidePayNewView ().guidePayTipCallBack = null;
			}
			SendNotification(GetMainViewNotification.OpenSpecialUI, GetGuidePayNewView());
		} else if (GetGuidePayNewView ().openSpecialUIType == SpecialUI.GiftBagUI) {
			SendNotification(GetMainViewNotification.OpenSpecialUI, GetGuidePayNewView());
		} 
		// The view is destroyed for any type, even None, when nothing is sent.
		GetGuidePayNewView ().DestroySelf ();
	}
}
