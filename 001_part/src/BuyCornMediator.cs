/*
 * After a click sound, a click on the shop item's buy button opens a corn purchase warning, filled
 * with this item's id and description.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BuyCornMediator : BaseMediator
{
	public static new string NAME = "BuyCornMediator";

	public BuyCornMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		#region Listen MeditatorAction
		UIEventListener.Get (GetBuyCornView().buyCornBtn.gameObject).onClick = BuyCornClickHandler;
		#endregion

	}

	public BuyCornView GetBuyCornView()
	{
		return (BuyCornView)ViewComponent;
	}

	private void BuyCornClickHandler(GameObject gb)
	{
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // The tip is attached six parents above the view, so the view must sit at least that deep
        // in the hierarchy. The flag is set to 0 and ShowCornUI called before the id and text are
        // filled.
        GameObject ob =  NGUITools.AddChild(GetBuyCornView().transform.parent.parent.parent.parent.parent.parent.gameObject, (UnityEngine.Resources.Load ("Prefab/Main/BuyWarningTips") as GameObject));
        BuyWarningTipsView warningTipsview = ob.GetComponent<BuyWarningTipsView>()as BuyWarningTipsView;
        warningTipsview.flag = 0;
        warningTipsview.ShowCornUI();
        warningTipsview.shopId = GetBuyCornView().id;
        warningTipsview.describe.text = GetBuyCornView().description;
	}
}
