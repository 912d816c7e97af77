/*
 * Fills one corn-purchase entry from a BuyCorn record and links it to a BuyCornMediator. Awake
 * gets the button, icon and two labels by index from GetCommponent. Because Unity runs Awake
 * before Start, these fields are set before Start registers the mediator under its fixed name, and
 * OnDestroy removes it by that same name.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class BuyCornView : MonoBehaviour {
	public UIButton buyCornBtn;
	public UISprite icon;
	public UILabel cornNum;
	public UILabel daimondNum;
	public string description;
	public int id;
	// Use this for initialization
	void Awake () {
		Init();
	}
	
	void Init(){
		GetCommponent getCommponent = this.GetComponent<GetCommponent>();
		buyCornBtn = getCommponent.GetDefaultGB<UIButton>(0);
		icon = getCommponent.GetDefaultGB<UISprite>(1);
		cornNum = getCommponent.GetDefaultGB<UILabel>(2);
		daimondNum = getCommponent.GetDefaultGB<UILabel>(3);
	}
	// Use this for initialization
	void Start () {
		ApplicationFacade.GetInstance().RegisterMediator(new BuyCornMediator(BuyCornMediator.NAME,this));
	}
	void OnDestroy(){
		ApplicationFacade.GetInstance().RemoveMediator(BuyCornMediator.NAME);
	}
	
	public void SetValue(BuyCorn value,int _id){
		icon.spriteName = value.Icon;
		NGUITools.MakePixelPerfect(this.transform);
		// The label puts the letter X before the amount, so a Corn value of 500 shows "X500".
		cornNum.text = string.Format("{0}{1}","X",value.Corn);
		daimondNum.text = value.Diamond.ToString();
		description = value.Description;
		id = _id;
	}
}
