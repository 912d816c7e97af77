/*
 * Chooses which payment window opens when a diamond item's buy button is clicked, and fills it
 * from the item's diamongInfo. Logged-in telecom or unicom users get the ChinaMobilePay window,
 * priced through SetPriceValue. Mobile users get the same window through SetValue when the price
 * is 30 RMB or less and platformType is not "false"; otherwise they get PayUI. Users who are not
 * logged in get PayUI too. The ob field keeps the last window created.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BuyDiamondViewMediator : BaseMediator
{
	public static new string NAME = "BuyDiamondViewMediator";

    private GameObject ob;
	public BuyDiamondViewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		#region Listen MeditatorAction
		UIEventListener.Get (GetBuyDiamondView().buyDiamondBtn.gameObject).onClick = BuyDaimondClickHandler;
		#endregion
	}

	public BuyDiamondView GetBuyDiamondView()
	{
		return (BuyDiamondView)ViewComponent;
	}

	private void BuyDaimondClickHandler(GameObject gb)
	{
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");




        // When the user is logged in but none of the three platform checks matches, no window
        // opens.
        if (PlatformUserInfos.GetInstance().isPlatformLogin) {
			if (CheckPlatform.IsTelecomPlatform ()) {
				LoadTeleOrUniPayUI ();
			} else if( CheckPlatform.IsMobilePlatform())
            {
                // For example, RMB 30 opens the China Mobile window and RMB 31 opens the general
                // PayUI.
                if (GetBuyDiamondView().diamongInfo.RMB <= 30 &&PlatformUserInfos.GetInstance().platformType!="false")
                {
					LoadChinaMobilePayUI ();
          
                }
                else
                {
					LoadPayUI ();
                }
			}else if (CheckPlatform.IsUnicomPlatform())
            {
				LoadTeleOrUniPayUI ();
			}
		} else {
			LoadPayUI ();
		}
	}

	private void LoadPayUI()
	{
		// In the game scene the window goes three parents above the view, elsewhere six, so the
		// view's depth must match the scene that isBuyDiamondInGameScene names.
		if (TempValue.GetInstance().isBuyDiamondInGameScene)
		{
            ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.gameObject, (UnityEngine.Resources.Load("Prefab/Pay/PayUI") as GameObject));
		}
		else
		{
            ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.parent.parent.parent.gameObject,(UnityEngine.Resources.Load("Prefab/Pay/PayUI") as GameObject));
		}



        PayUIView payui = ob.GetComponent<PayUIView>();
        payui.SetValue(GetBuyDiamondView().diamongInfo, 0);

	}

	private void LoadTeleOrUniPayUI()
	{


		GLogger.LogError (">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>PlatformUserInfos.GetInstance ().platformType " + PlatformUserInfos.GetInstance ().platformType);
		if (TempValue.GetInstance().isBuyDiamondInGameScene)
		{
			ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.gameObject, (UnityEngine.Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject));
		}
		else
		{
			ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.parent.parent.parent.gameObject, (UnityEngine.Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject));
		}
		// Uses the same prefab as LoadChinaMobilePayUI, but is priced with both GoodsId and RMB.
		ChinaMobilePayView mo = ob.GetComponent<ChinaMobilePayView> ();
		mo.SetPriceValue(GetBuyDiamondView().diamongInfo.GoodsId,GetBuyDiamondView().diamongInfo.RMB, 0);
	}

	private void LoadChinaMobilePayUI()
	{
		if (TempValue.GetInstance().isBuyDiamondInGameScene)
		{
            ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.gameObject, (UnityEngine.Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject));
		}
		else
		{
            ob = NGUITools.AddChild(GetBuyDiamondView().transform.parent.parent.parent.parent.parent.parent.gameObject,(UnityEngine.Resources.Load("Prefab/Pay/ChinaMobilePay") as GameObject) );
		}
        ChinaMobilePayView mo = ob.GetComponent<ChinaMobilePayView>() as ChinaMobilePayView;
		mo.SetValue(GetBuyDiamondView().diamongInfo.GoodsId, 0);
	}
}
