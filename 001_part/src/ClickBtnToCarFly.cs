/*
 * Shows a countdown button at the start of a run that lets the player launch a prop-driven flight.
 * Start decides whether the countdown runs, Update drains currentTime and passes it to SetTime,
 * and a click only raises flags that SetTime acts on in a later frame while time remains. When the
 * time runs out or the flight starts, the widgets are disabled.
 */
using UnityEngine;

public class ClickBtnToCarFly : MonoBehaviour {

	public UISprite carFlyIcon;
	public UISlider timeLine;
	public UISprite background;
	public UISprite foreground;
	public UILabel seconds;
	public UITexture fleshBackground;
	public UISprite fontBackground;
	public UISprite bg;
	public UILabel font;

	
	private BoxCollider boxCollider;

	/// <summary>
	/// Divisor for the timeline fill: with 5 and 2.5 seconds left, foreground.fillAmount becomes
	/// 0.5.
	/// </summary>
	private float totalTime = 5f;
	private float currentTime = 5f;

	private ExtraProp extraProp;
	
	private CarControlor carControlor;

	private bool isExtraStatus = false;//是否是道具飞行状态计时

	public bool isFlying = false;//正在飞行的过程

	private Animation anim;

	public ClickBtnToCarFly()
	{
	}
	
	public void Awake()
	{
		Init();
	}
	
	void Init()
	{
		// Widgets are fetched by index from GetCommponent, so each index selects a fixed entry in
		// that component's list.
		GetCommponent gcmp = GetComponent<GetCommponent>();
		carFlyIcon = gcmp.GetDefaultGB<UISprite>(0);
		timeLine = gcmp.GetDefaultGB<UISlider>(1);
		background = gcmp.GetDefaultGB<UISprite>(2);
		foreground = gcmp.GetDefaultGB<UISprite>(3);
		seconds = gcmp.GetDefaultGB<UILabel>(4);
		fleshBackground = gcmp.GetDefaultGB<UITexture>(5);
		fontBackground = gcmp.GetDefaultGB<UISprite>(6);
		font = gcmp.GetDefaultGB<UILabel>(7);
		anim = gcmp.GetDefaultGB<Animation>(8);
		bg = gcmp.GetDefaultGB<UISprite>(9);
		boxCollider = carFlyIcon.gameObject.GetComponent<BoxCollider>();
	}

	void Start()
	{
		carControlor = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarControlor>();
		// The countdown runs only if the start-of-game flight prop is owned and neither the super
		// flight prop nor the fly-car skill status is active.
		if (GameBuff.GetInstance ().startGameFlyCar && !GameBuff.GetInstance ().superFlyCar && !SkillConfig.GetInstance().carSkill_FlyCarStatus) {
			isExtraStatus = true;
		}

		extraProp = GameObject.FindGameObjectWithTag ("ExtraProp").GetComponent<ExtraProp> ();
		
		UIEventListener.Get(carFlyIcon.gameObject).onClick = OnClickHandler;

		// The argument is an enabled flag, so passing true here makes the widgets visible.
		HideUI (true);
	}

	void HideUI(bool isShow)
	{
		carFlyIcon.enabled = isShow;
		timeLine.enabled = isShow;
		background.enabled = isShow;
		foreground.enabled = isShow;
		boxCollider.enabled = isShow;
		fleshBackground.enabled = isShow;
		fontBackground.enabled = isShow;
		font.enabled = isShow;
		bg.enabled = isShow;
	}
	
	/// <summary>
	/// The click does not fly the car directly; the next SetTime call with time left starts the
	/// flight.
	/// </summary>
	void OnClickHandler(GameObject ob)
	{
		CarConfig.GetInstance().isClickBthToFly = true;

		isFlying = true;
	}

	void Update()
	{
		if(isExtraStatus)
		{
			currentTime -= Time.deltaTime;

			// Once time drops to zero or below, the literal 0.0f is passed so that SetTime takes
			// its end branch.
			if(currentTime > 0.0f)
			{
				SetTime(currentTime);
			}else
			{
				SetTime(0.0f);
			}

		}else
		{
			// While not counting, the widgets are disabled again on every frame.
			HideUI(false);
		}
	}

	void SetTime(float _leftTime)
	{
		// The exact comparison works because Update passes the literal 0.0f once time is used up.
		if(_leftTime == 0.0f)
		{
			isExtraStatus = false;
			HideUI(false);
		}else
		{
			float acc = _leftTime / totalTime;
			foreground.fillAmount = acc;
			// Records tasks 21 and 27 and achievement 24, and marks the start flight as used. It
			// then flies for startGameFlyCarTimeByProp seconds.
			if(isFlying)
			{
				TaskConfig.GetInstance ().SetTaskDict (21, 1);
				TaskConfig.GetInstance ().SetTaskDict (27, 1);
				AchievementConfig.GetInstance().SetDict(24,1);
				GameBuff.GetInstance().startGameFlyCarState = 1;
				GameBuff.GetInstance().isUsedStartGameFlyCar = true;
				extraProp.CheckExtraPropStatus(40004);
				carControlor.FlyModel (GameBuff.GetInstance ().startGameFlyCarTimeByProp, true);
				// Clearing the flag makes the flight start only once; hiding the UI also disables
				// the collider, so no second click can occur.
				isFlying = false;
				HideUI(false);
			}
		}
	}
}
