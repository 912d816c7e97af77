/*
 * Fills a shop popup with two grids of buyable items, one for corn and one for diamonds, and lets
 * callers choose the selected tab. Awake resolves the UI references before Start builds both grids
 * and wires the close button. Closing only deactivates the object, so show can still be called on
 * it later.
 */
using UnityEngine;

public class CornDiamondPopWindow : MonoBehaviour
{
	public UIButton closeBtn;
	public GameObject CornGrid;
	public GameObject DiamondGrid;
	public UIToggle toggleCorn;
	public UIToggle toggleDiamond;
	
	public void Awake()
	{
		Init ();
	}
	
	private void Init()
	{
		// Overwrites any Inspector values with the entries registered on GetCommponent, looked up
		// by enum index.
		GetCommponent getCommponent=GetComponent<GetCommponent>();
		closeBtn = getCommponent.GetDefaultGB<UIButton>((int)CornDiamondCommponetName.index0);
		CornGrid = getCommponent.defaultGameObject[(int)CornDiamondCommponetName.index1];
		DiamondGrid = getCommponent.defaultGameObject[(int)CornDiamondCommponetName.index2];
		toggleCorn = getCommponent.GetDefaultGB<UIToggle>((int)CornDiamondCommponetName.index3);
		toggleDiamond = getCommponent.GetDefaultGB<UIToggle>((int)CornDiamondCommponetName.index4);
	}
	
	// Use this for initialization
	void Start ()
	{	
		SetShopView ();
		UIEventListener.Get(closeBtn.gameObject).onClick = onCloseHandler;
	}
	
	private void onCloseHandler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// Deactivates instead of destroying, so the built grids stay and Start does not run again
		// when the popup is reactivated.
		gameObject.SetActive(false);
	}
	
	//展示哪个tab
	public void show(int tab)
	{		
		// Any tab other than 1 or 2 leaves both toggles as they are.
		if (tab == 1)  	//玉米
		{
			toggleCorn.value = true;
			toggleDiamond.value = false;
		}else if (tab == 2)	//钻石
		{
			toggleDiamond.value = true;
			toggleCorn.value = false;
		}
	}

	// 初始化视图
	private void SetShopView() 
	{
		int i = 0;
		int cost = 0;
		for (i = 1; i <= 5; i++) 
		{
			GameObject item = NGUITools.AddChild (CornGrid, ResManager.Load ("Prefab/Main/Shop/Sale_CornDetails"));
			BuyCornView cbv = item.GetComponent<BuyCornView> ();
			
			// Builds the item id by appending the loop index to the prefix. For example, i = 3
			// gives "1003", so the corn ids run from 1001 to 1005 and the diamond loop below gives
			// 2001 to 2005.
			cost = int.Parse(string.Format("{0}{1}", "100", i));			
			cbv.SetValue (BuyCornParseXML.GetPropById (cost),cost);
		}
		
		CornGrid.GetComponent<UIGrid>().repositionNow = true;
		
		int j = 0;
		int costD = 0;
		for (j = 1; j <= 5; j++) 
		{
			GameObject item = NGUITools.AddChild (DiamondGrid, ResManager.Load ("Prefab/Main/Shop/Sale_DiamondDetails"));
			BuyDiamondView cbv = item.GetComponent<BuyDiamondView> ();
			
			costD = int.Parse(string.Format("{0}{1}", "200", j));			
			cbv.SetValue (BuyDiamondParseXML.GetPropById (costD),costD);
		}
		
		DiamondGrid.GetComponent<UIGrid>().repositionNow = true;
	}	
}
