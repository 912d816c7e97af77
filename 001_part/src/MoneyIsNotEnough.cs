/*
 * Dialog for lacking currency. Yes opens the shop popup beside the dialog and then destroys the
 * dialog, and No only destroys it.
 */
using UnityEngine;

public class MoneyIsNotEnough : MonoBehaviour {

	public UIButton Yes;
	public UIButton No;
	public UILabel content;
	public bool isSpendCorn = false;
	/// <summary>
	/// 判断钻石不足的情况
	/// </summary>
	void Awake()
	{
		Init();
	}
	
	void Init()
	{
		GetCommponent gcmp = GetComponent<GetCommponent>();
		Yes = gcmp.GetDefaultGB<UIButton>(0);
		No = gcmp.GetDefaultGB<UIButton>(1);
		content = gcmp.GetDefaultGB<UILabel>(2);

	}

	/// <summary>
	/// Type 1 marks a coin purchase; any other value clears isSpendCorn.
	/// </summary>
	public void SetLabelContent(string str,int type)
	{
		content.text = str;
		if(type == 1)
		{
			isSpendCorn = true;
		}else
		{
			isSpendCorn = false;
		}
	}

	void Start()
	{
		UIEventListener.Get(Yes.gameObject).onClick = YesClickHandler;
		UIEventListener.Get(No.gameObject).onClick = NoClickHandler;
	}
	
	void YesClickHandler(GameObject gb)
	{
		AudioMngr.GetInstance ().PlayEffect ("UIEffect/ui_menu_button_01");
		GameObject gameObject = ResManager.Load("Prefab/Main/Corn_Diamond_Sale");
		// The prefab is activated before cloning so that the added child starts active.
		gameObject.SetActive(true);
		
		gameObject = NGUITools.AddChild(transform.parent.gameObject, gameObject);

		CornDiamondPopWindow cornDiamondPopWindow = gameObject.GetComponent<CornDiamondPopWindow>();
		// The popup mode is 1 for a coin purchase and 2 otherwise.
		if(isSpendCorn)
		{
			cornDiamondPopWindow.show(1);
		}else
		{
			cornDiamondPopWindow.show(2);
		}
		DestroySelf ();
	}
	
	void NoClickHandler(GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect ("UIEffect/ui_menu_button_01");

		Destroy (gameObject);
	}

	/// <summary>
	/// Destroies the self.
	/// </summary>
	public void DestroySelf()
	{
		Destroy (this.gameObject);
	}

}
