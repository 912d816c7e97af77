/*
 * Drives an upgrade panel for four skills: driver, car, wheel and magnet. Each skill has a level
 * number, a description, a next-level cost and an upgrade button. Awake pulls 38 widgets by index
 * from GetCommponent. Start fills the texts from NewSkillParseXml.skillDict using the levels held
 * in UserInfos, registers a SkillUpgradeMediator and switches off the buttons of maxed skills.
 * Update then redraws the level numbers and descriptions from UserInfos every frame, so level
 * changes made elsewhere show here without a call. Closing plays a sound, removes the popup and
 * destroys the object, and OnDestroy unregisters the mediator.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class SkillUpgradeView : MonoBehaviour {

	#region 控件变量

	public UIButton closeBtn;

	public UIButton DriverUpgrade;
	public UIButton CarUpgrade;
	public UIButton WheelUpgrade;
	public UIButton AttractUpgrade;
	public UILabel skillLevel;
	public UILabel carLevel;
	public UILabel wheelLevel;
	public UILabel attractLevel;

	public UILabel CornNum;
	/// <summary>
	/// The *UpgradeNum labels show current levels and are rewritten every frame by Update.
	/// </summary>
	public UILabel DriverUpgradeNum;
	/// <summary>
	/// Each *TopUpgrade sprite is hidden together with its upgrade button once that skill reaches
	/// its top level.
	/// </summary>
	public UISprite DriverTopUpgrade;
	public UILabel CarUpgradeNum;
	public UISprite CarTopUpgrade;
	public UILabel WheelUpgradeNum;
	public UISprite WheelTopUpgrade;
	public UILabel AttractUpgradeNum;
	public UISprite AttractTopUpgrade;

	/// <summary>
	/// Tab toggles; show(tab) sets exactly one of them on for a tab from 1 to 4.
	/// </summary>
	public UIToggle skill;
	public UIToggle car;
	public UIToggle wheel;
	public UIToggle attract;

	public UISprite DriverSkillIcon;
	public UISprite CarSkillIcon;
	public UISprite WheelSkillIcon;
	public UISprite AttractSkillIcon;

	/// <summary>
	/// These labels are turned on in place of the upgrade button once a skill is maxed.
	/// </summary>
	public UILabel DriverSkillFull;
	public UILabel CarSkillFull;
	public UILabel WheelSkillFull;
	public UILabel AttractSkillFull;

	/// <summary>
	/// These hold the "current to next value" text. skillDefaultNum fills them, and they are hidden
	/// at level 0 or at the top level.
	/// </summary>
	public UILabel DriverLevelDescribe;
	public UILabel CarLevelDescribe;
	public UILabel WheelLevelDescribe;
	public UILabel AttractLevelDescribe;

	/// <summary>
	/// Next-level costs. They are set from skillDict in skillDefaultNum and forced to 0 by Update
	/// once a skill is maxed.
	/// </summary>
	public UILabel DriverCornNum;
	public UILabel CarCornNum;
	public UILabel WheelCornNum;
	public UILabel AttractCornNum;

	#endregion

    private void Awake() {
		Init();
    }

    /// <summary>
    /// The indices must follow the order of the list in GetCommponent. One shifted entry puts the
    /// wrong widget into every field after it.
    /// </summary>
    private void Init() {
        var gc = this.gameObject.GetComponent<GetCommponent>();
        closeBtn = gc.GetDefaultGB<UIButton>(0);
		DriverUpgrade = gc.GetDefaultGB<UIButton>(1);
		CarUpgrade = gc.GetDefaultGB<UIButton>(2);
		WheelUpgrade = gc.GetDefaultGB<UIButton>(3);
		AttractUpgrade = gc.GetDefaultGB<UIButton>(4);
		skillLevel = gc.GetDefaultGB<UILabel>(5);
		carLevel = gc.GetDefaultGB<UILabel>(6);
		wheelLevel = gc.GetDefaultGB<UILabel>(7);
		attractLevel = gc.GetDefaultGB<UILabel>(8);
		CornNum = gc.GetDefaultGB<UILabel>(9);
		DriverUpgradeNum = gc.GetDefaultGB<UILabel>(10);
		DriverTopUpgrade = gc.GetDefaultGB<UISprite>(11);
		CarUpgradeNum = gc.GetDefaultGB<UILabel>(12);
		CarTopUpgrade = gc.GetDefaultGB<UISprite>(13);
		WheelUpgradeNum = gc.GetDefaultGB<UILabel>(14);
		WheelTopUpgrade = gc.GetDefaultGB<UISprite>(15);
		AttractUpgradeNum = gc.GetDefaultGB<UILabel>(16);
		AttractTopUpgrade = gc.GetDefaultGB<UISprite>(17);
		skill = gc.GetDefaultGB<UIToggle>(18);
		car = gc.GetDefaultGB<UIToggle>(19);
		wheel = gc.GetDefaultGB<UIToggle>(20);
		attract = gc.GetDefaultGB<UIToggle>(21);
		DriverSkillIcon = gc.GetDefaultGB<UISprite>(22);
		CarSkillIcon = gc.GetDefaultGB<UISprite>(23);
		WheelSkillIcon = gc.GetDefaultGB<UISprite>(24);
		AttractSkillIcon = gc.GetDefaultGB<UISprite>(25);
		DriverSkillFull = gc.GetDefaultGB<UILabel>(26);
		CarSkillFull = gc.GetDefaultGB<UILabel>(27);
		WheelSkillFull = gc.GetDefaultGB<UILabel>(28);
		AttractSkillFull = gc.GetDefaultGB<UILabel>(29);
		DriverLevelDescribe = gc.GetDefaultGB<UILabel>(30);
		CarLevelDescribe = gc.GetDefaultGB<UILabel>(31);
		WheelLevelDescribe = gc.GetDefaultGB<UILabel>(32);
		AttractLevelDescribe = gc.GetDefaultGB<UILabel>(33);

		DriverCornNum = gc.GetDefaultGB<UILabel>(34);
		CarCornNum = gc.GetDefaultGB<UILabel>(35);
		WheelCornNum = gc.GetDefaultGB<UILabel>(36);
		AttractCornNum = gc.GetDefaultGB<UILabel>(37);
    }

    /// <summary>
    /// skillDefaultNum writes the texts first, and the four checks then hide the descriptions and
    /// buttons of maxed skills. The mediator is registered under SkillUpgradeMediator.NAME, the
    /// same name OnDestroy uses to remove it.
    /// </summary>
    void Start() {
        skillDefaultNum();
        UIEventListener.Get(closeBtn.gameObject).onClick = closeHandler;
        ApplicationFacade.GetInstance().RegisterMediator(new SkillUpgradeMediator(SkillUpgradeMediator.NAME, this));            

		CheckDriverLevelIsFull();
		CheckCarLevelIsFull();
		CheckWheelLevelIsFull();
		CheckAttractLevelIsFull();
    }

	//隐藏司机当前等级描述
	public void HideDriverLevelDescribe(){
		this.DriverLevelDescribe.enabled = false;
	}

	//显示司机当前等级描述
	public void ShowDriverLevelDescribe(){
		this.DriverLevelDescribe.enabled = true;
	}

	//隐藏车当前等级描述
	public void HideCarLevelDescribe(){
		this.CarLevelDescribe.enabled = false;
	}

	//显示车当前等级描述
	public void ShowCarLevelDescribe(){
		this.CarLevelDescribe.enabled = true;
	}

	//隐藏车轮当前等级描述
	public void HideWheelLevelDescribe(){
		this.WheelLevelDescribe.enabled = false;
	}

	//显示车轮当前等级描述
	public void ShowWheelLevelDescribe(){
		this.WheelLevelDescribe.enabled = true;
	}

	//隐藏磁铁当前等级描述
	public void HideAttractLevelDescribe(){
		this.AttractLevelDescribe.enabled = false;
	}

	//显示磁铁当前等级描述
	public void ShowAttractLevelDescribe(){
		this.AttractLevelDescribe.enabled = true;
	}

	//司机等级是否到顶
	private void CheckDriverLevelIsFull(){
		if(UserInfos.GetInstance().driverLevelSever==10){
			HideDriverLevelDescribe();
			HideDriverUpgradeBtn();
		}
	}

	//隐藏升级按钮
	private void HideDriverUpgradeBtn(){
		DriverUpgrade.GetComponent<BoxCollider>().enabled = false;
		DriverUpgrade.GetComponent<UISprite>().enabled = false;
		DriverTopUpgrade.enabled = false;
		DriverSkillFull.enabled = true;
	}

	//车等级是否到顶
	private void CheckCarLevelIsFull(){
		if(UserInfos.GetInstance().carLevelSever==10){
			HideCarLevelDescribe();
			HideCarUpgradeBtn();
		}
	}

	//隐藏升级按钮
	private void HideCarUpgradeBtn(){
		CarUpgrade.GetComponent<BoxCollider>().enabled = false;
		CarUpgrade.GetComponent<UISprite>().enabled = false;
		CarTopUpgrade.enabled = false;
		CarSkillFull.enabled = true;
	}

	//车轮等级是否到顶
	private void CheckWheelLevelIsFull(){
		if(UserInfos.GetInstance().wheelLevelSever==10){
			HideWheelLevelDescribe();
			HideWheelUpgradeBtn();
		}
	}

	//隐藏升级按钮
	private void HideWheelUpgradeBtn(){
		WheelUpgrade.GetComponent<BoxCollider>().enabled = false;
		WheelUpgrade.GetComponent<UISprite>().enabled = false;
		WheelTopUpgrade.enabled = false;
		WheelSkillFull.enabled = true;
	}

	//磁铁等级是否到顶
	private void CheckAttractLevelIsFull(){
		// The magnet's top level is 5, unlike the 10 used for the other three skills.
		if(UserInfos.GetInstance().attractLevelSever==5){
			HideAttractLevelDescribe();
			HideAttractUpgradeBtn();
		}
	}

	//隐藏升级按钮
	private void HideAttractUpgradeBtn(){
		AttractUpgrade.GetComponent<BoxCollider>().enabled = false;
		AttractUpgrade.GetComponent<UISprite>().enabled = false;
		AttractTopUpgrade.enabled = false;
		AttractSkillFull.enabled = true;
	}

    /// <summary>
    /// Runs every frame with no change check. Once a level reaches its top, the button is hidden
    /// again and the cost reads 0 on each frame. The descriptions come from the *SkillDescribe
    /// fields that skillDefaultNum wrote at Start.
    /// </summary>
    void Update ()
    {
		DriverUpgradeNum.text = UserInfos.GetInstance().driverLevelSever.ToString();
        skillLevel.text = UserInfos.GetInstance().driverSkillDescribe;
		if(UserInfos.GetInstance().driverLevelSever==10){
			HideDriverUpgradeBtn();
			DriverCornNum.text = 0.ToString ();
		}

		CarUpgradeNum.text = UserInfos.GetInstance().carLevelSever.ToString();
		carLevel.text = UserInfos.GetInstance().carSkillDescribe;
		if(UserInfos.GetInstance().carLevelSever==10){
			HideCarUpgradeBtn();
			CarCornNum.text = 0.ToString ();
		}

		WheelUpgradeNum.text = UserInfos.GetInstance().wheelLevelSever.ToString();
		wheelLevel.text = UserInfos.GetInstance().wheelSkillDescribe;
		if(UserInfos.GetInstance().wheelLevelSever==10){
			HideWheelUpgradeBtn();
			WheelCornNum.text = 0.ToString ();
		}

		AttractUpgradeNum.text = UserInfos.GetInstance().attractLevelSever.ToString();
		attractLevel.text = UserInfos.GetInstance().attractSkillDescribe;
		if(UserInfos.GetInstance().attractLevelSever==5){
			HideAttractUpgradeBtn();
			AttractCornNum.text = 0.ToString ();
		}
    }

    /// <summary>
    /// Removes the popup entry before destroying the object; OnDestroy then unregisters the
    /// mediator.
    /// </summary>
    void closeHandler(GameObject ob)
    {
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01"); 
        GameUtils.removePopupComponent(this.gameObject);
        Destroy(gameObject);
    }

	/// <summary>
	/// For each skill it reads skillDict[skillId][level] for the current description and value, and
	/// skillDict[skillId][level+1] for the next value and its cost. At the top level (10, or 5 for
	/// the magnet) the level+1 lookup is skipped, because it would read past the last level, so the
	/// cost and description labels keep whatever text they already had. The description is also
	/// copied into UserInfos, where Update reads it.
	/// </summary>
	private void skillDefaultNum(){   
		UserInfos.GetInstance().driverSkillDescribe=NewSkillParseXml.skillDict[UserInfos.GetInstance().driverSkillId][UserInfos.GetInstance().driverLevelSever].description;
		float the = NewSkillParseXml.skillDict[UserInfos.GetInstance().driverSkillId][UserInfos.GetInstance().driverLevelSever].value;
		if(UserInfos.GetInstance().driverLevelSever!=10){		
			float next =NewSkillParseXml.skillDict[UserInfos.GetInstance().driverSkillId][UserInfos.GetInstance().driverLevelSever+1].value;
			int money = NewSkillParseXml.skillDict[UserInfos.GetInstance().driverSkillId][UserInfos.GetInstance().driverLevelSever+1].cost;
			this.DriverCornNum.text= money.ToString();
			// "current" is replaced before "target", filling the template. With values 1.2 and 1.5
			// it becomes "1.2s-1.5s" inside the bold markers.
			this.DriverLevelDescribe.text="[b]"+"[b]升级成长：currents-targets[-]".Replace("current",the.ToString()).Replace("target",next.ToString())+"[-]";
			// At level 0 the description is hidden even though its text has been filled.
			if(UserInfos.GetInstance().driverLevelSever==0){
				this.DriverLevelDescribe.enabled = false;
			}
		}

		UserInfos.GetInstance().carSkillDescribe = NewSkillParseXml.skillDict[UserInfos.GetInstance().carSkillId][UserInfos.GetInstance().carLevelSever].description;
		float the2 = NewSkillParseXml.skillDict[UserInfos.GetInstance().carSkillId][UserInfos.GetInstance().carLevelSever].value;
		if(UserInfos.GetInstance().carLevelSever!=10){
			float next2 =NewSkillParseXml.skillDict[UserInfos.GetInstance().carSkillId][UserInfos.GetInstance().carLevelSever+1].value;
			int money = NewSkillParseXml.skillDict[UserInfos.GetInstance().carSkillId][UserInfos.GetInstance().carLevelSever+1].cost;
			this.CarCornNum.text=money.ToString();
			this.CarLevelDescribe.text="[b]"+"[b]升级成长：currents-targets[-]".Replace("current",the2.ToString()).Replace("target",next2.ToString())+"[-]";
			if(UserInfos.GetInstance().carLevelSever==0){
				this.CarLevelDescribe.enabled = false;
			}
		}
		
		UserInfos.GetInstance().wheelSkillDescribe = NewSkillParseXml.skillDict[UserInfos.GetInstance().wheelSkillId][UserInfos.GetInstance().wheelLevelSever].description;
		float the3 = NewSkillParseXml.skillDict[UserInfos.GetInstance().wheelSkillId][UserInfos.GetInstance().wheelLevelSever].value;
		if(UserInfos.GetInstance().wheelLevelSever!=10){
			float next3 =NewSkillParseXml.skillDict[UserInfos.GetInstance().wheelSkillId][UserInfos.GetInstance().wheelLevelSever+1].value;
			int money = NewSkillParseXml.skillDict[UserInfos.GetInstance().wheelSkillId][UserInfos.GetInstance().wheelLevelSever+1].cost;
			this.WheelCornNum.text=money.ToString();
			// Wheel and magnet use a "%" suffix, while driver and car use "s". With 10 and 15 this
			// reads "10%-15%".
			this.WheelLevelDescribe.text="[b]"+"[b]升级成长：current%-target%[-]".Replace("current",the3.ToString()).Replace("target",next3.ToString())+"[-]";
			if(UserInfos.GetInstance().wheelLevelSever==0){
				this.WheelLevelDescribe.enabled = false;
			}
		}
		
		UserInfos.GetInstance().attractSkillDescribe = NewSkillParseXml.skillDict[UserInfos.GetInstance().attractSkillId][UserInfos.GetInstance().attractLevelSever].description;
		float the4 = NewSkillParseXml.skillDict[UserInfos.GetInstance().attractSkillId][UserInfos.GetInstance().attractLevelSever].value;
		if(UserInfos.GetInstance().attractLevelSever!=5){
			float next4 =NewSkillParseXml.skillDict[UserInfos.GetInstance().attractSkillId][UserInfos.GetInstance().attractLevelSever+1].value;
			int money = NewSkillParseXml.skillDict[UserInfos.GetInstance().attractSkillId][UserInfos.GetInstance().attractLevelSever+1].cost;
			this.AttractCornNum.text=money.ToString();
			this.AttractLevelDescribe.text="[b]"+"[b]升级成长：current%-target%[-]".Replace("current",the4.ToString()).Replace("target",next4.ToString())+"[-]";
			if(UserInfos.GetInstance().attractLevelSever==0){
				this.AttractLevelDescribe.enabled = false;
			}
		}
	}

    /// <summary>
    /// Any tab other than 1 to 4 leaves all four toggles as they are.
    /// </summary>
    public void show(int tab)
    {
        if (tab == 1)
        {
            skill.value = true;
            car.value = false;
            wheel.value = false;
            attract.value = false;
        } else if (tab == 2)
        {
            skill.value = false;
            car.value = true;
            wheel.value = false;
            attract.value = false;
        } else if (tab == 3)
        {
            skill.value = false;
            car.value = false;
            wheel.value = true;
            attract.value = false;
        } else if (tab == 4)
        {
            skill.value = false;
            car.value = false;
            wheel.value = false;
            attract.value = true;
        }
    }

	/// <summary>
	/// Unregisters the mediator that Start added, so it stops pointing at a destroyed view.
	/// </summary>
	void OnDestroy()
	{
		ApplicationFacade.GetInstance().RemoveMediator(SkillUpgradeMediator.NAME);
	}
}
