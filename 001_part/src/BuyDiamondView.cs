/*
 * Fills one diamond-purchase entry from a BuyDiamond record and keeps the whole record in
 * diamongInfo. It links the entry to a BuyDiamondViewMediator, which Start registers and OnDestroy
 * removes. Because Awake fills the widget fields first, they are already set when the mediator is
 * created.
 */
using UnityEngine;

public class BuyDiamondView : MonoBehaviour {
	public UIButton buyDiamondBtn;
	public UISprite icon;
	public UILabel RMBNum;
	public UILabel daimondNum;
	public bool isClick = false;
	public string description;
	public int id;
	public BuyDiamond diamongInfo;
	// Use this for initialization
	void Awake () {
		Init();
	}
	
	void Init(){
		GetCommponent getCommponent = this.GetComponent<GetCommponent>();
		buyDiamondBtn = getCommponent.GetDefaultGB<UIButton>(0);
		icon = getCommponent.GetDefaultGB<UISprite>(1);
		RMBNum = getCommponent.GetDefaultGB<UILabel>(2);
		daimondNum = getCommponent.GetDefaultGB<UILabel>(3);
	}
	// Use this for initialization
	void Start () {
		// isClick becomes true only after Start has run, in the same step that registers the
		// mediator.
		isClick = true;
		ApplicationFacade.GetInstance().RegisterMediator(new BuyDiamondViewMediator(BuyDiamondViewMediator.NAME,this));
	}
	
	void OnDestroy(){
		ApplicationFacade.GetInstance().RemoveMediator(BuyDiamondViewMediator.NAME);
	}
	
	public void SetValue(BuyDiamond value,int _id){
		diamongInfo = value;
		icon.spriteName = value.Icon;
		NGUITools.MakePixelPerfect(this.transform);
		RMBNum.text = value.RMB.ToString();
		daimondNum.text = string.Format("{0}{1}","X",value.Diamond);
		description = value.Description;
		id = _id;
	}
	
	/// <summary>
	/// Destroying the GameObject also makes Unity call OnDestroy, which removes the mediator.
	/// </summary>
	public void DestorySelf(){
		Destroy(this.gameObject);
	}
}
