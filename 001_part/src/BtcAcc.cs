/*
 * Runs a charge button for one skill that the player releases by hand. Each call to
 * IncreseCornNumToReleaseSkill adds a fixed step to a slider, and Update marks the button full
 * once the shared CarConfig.isAccFly flag is set and the slider reads 1. A click while full picks
 * one of five release methods by SkillConfig's skill id. Four of them start a timed effect that
 * the slider then counts down to zero, and the award level resets at once. State is shared through
 * the CarConfig, SkillConfig and UserInfos singletons, and Update keeps two colliders, this
 * object's and a child's, in opposite states to decide which is live.
 */
using UnityEngine;

public class BtcAcc : MonoBehaviour {

	public UISlider slider;
	private GameObject car;
	private float startFlytime;

	private bool isFull = false;
	private bool isStoneToGold = false;
	private bool isSuper  = false;
	private bool isMagnet  = false;
	private bool isAwardLevel  = false;

	/// <summary>
	/// Slider step per call, set to 1/consumeCorn in Start. With consumeCorn 20 each call adds
	/// 0.05, so 20 calls fill the bar. A consumeCorn of 0 gives an infinite step.
	/// </summary>
	private float increaseRate = 0.0f;
	private float currentTime = 0.0f;

	/// <summary>
	/// True while a released skill's timer runs. Update then calls FallLerpToZero each frame, and
	/// the flag also stops the reset at the end of Update from zeroing the bar mid-countdown.
	/// </summary>
	private bool isFlyingDone = false;

	/// <summary>
	/// Seconds left on the running skill and its full length. Their ratio is what the slider shows
	/// while counting down.
	/// </summary>
	private float tempFallTime = 0.0f;
	private float tempFallSumTime = 0.0f;
	private float percent = 0;

	public UISprite background;
	public UISprite foreground;
	public UISprite icon;
	/// <summary>
	/// This object's collider takes the clicks. Update keeps it on only when charged and play is
	/// running, and keeps the child collider in the opposite state.
	/// </summary>
	private BoxCollider boxCollider;
	public BoxCollider childBoxCollider;
	private CarControlor carControlor;
	private GameObject awardLevel;
	private BgController bgController;
	private SkillAnim skillAnim;
	private CameraFollowCar camera;
	private GameTipUI gameTip;

	// Use this for initialization

	void Awake(){
		Init ();
	}

	/// <summary>
	/// 初始化节点
	/// </summary>
	void Init(){
		// Slots 0 to 5 of GetCommponent must hold, in this order, the slider, background,
		// foreground, icon, the child collider object and the tip UI. Awake runs this so these
		// references exist before Start.
		GetCommponent com = GetComponent<GetCommponent> ();
		slider = com.GetDefaultGB<UISlider> (0);
		background = com.GetDefaultGB<UISprite>(1);
		foreground = com.GetDefaultGB<UISprite>(2);
		icon = com.GetDefaultGB<UISprite>(3);
		childBoxCollider = com.defaultGameObject[4].GetComponent<BoxCollider>();
		gameTip = com.defaultGameObject[5].GetComponent<GameTipUI>();
	}

	public void SetIcon(){
		// Start sets the icon to Youxi09_D unconditionally, so the sprite chosen here only sticks
		// when this is called after Start.
		switch (SkillConfig.GetInstance ().manualReleaseSkillId) {
		case 5001:
			icon.spriteName = "Youxi14_D";
			break;
		case 5002:
			icon.spriteName = "Youxi09_D";
			break;
		case 5003:
			icon.spriteName = "Youxi15_D";
			break;
		case 5004:
			icon.spriteName = "Youxi13_D";
			break;	
		case 5005:
			icon.spriteName = "Youxi16_D";
			break;	
		// Any other id leaves the button with a plain background and no icon, and hides the Skill
		// child under the main camera.
		default:
			background.spriteName = "Youxi18_D";
			icon.spriteName = "";
			camera = GameObject.FindGameObjectWithTag ("MainCamera").transform.GetComponent<CameraFollowCar> ();
			camera.transform.Find ("Skill").gameObject.SetActive(false);
			break;
		}
	}

	void Start () {

		bgController = GameObject.FindGameObjectWithTag ("BackgroundCamera").transform.GetComponent<BgController>();
		carControlor = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarControlor> ();
		awardLevel = GameObject.FindGameObjectWithTag ("AwardLevel");
		skillAnim = GameObject.Find ("UIRoot/SkillNames").GetComponent<SkillAnim> ();


		startFlytime = 3;

		// Clicks reach btnAccHandler only while this object's BoxCollider is enabled, which Update
		// controls.
		UIEventListener.Get (this.gameObject).onClick = (go) => {
			btnAccHandler(go);
		};

		boxCollider = this.gameObject.GetComponent<BoxCollider> ();
		boxCollider.enabled = false;

		icon.spriteName = "Youxi09_D";
		slider.value = 0.0f;
		isFull = false;
		// Assumes consumeCorn has already been loaded into SkillConfig when Start runs.
		increaseRate = 1.0f / SkillConfig.GetInstance ().consumeCorn;
	}

	/// <summary>
	/// Ignores the click while the car is falling, hit, flying, in the award level or the game is
	/// over, when manual release is off, or before the bar is full.
	/// </summary>
	void btnAccHandler(GameObject ob){
		if (UserInfos.GetInstance ().isDropCliff) {
			return;
		}

		if (CarConfig.GetInstance ().isHittingObstacleOrEnemy || UserInfos.GetInstance ().isHitGameOver 
			|| CarConfig.GetInstance ().isFlying || CarConfig.GetInstance().awardLevel || CarConfig.GetInstance().isHitByFire 
            || CarConfig.GetInstance ().isHitBabyPigAgain) {
			return;
		}

		if (SkillConfig.GetInstance ().manualReleaseSkillStatus == false) {
			return;
		}
		if (isFull) {

			// The release methods leave isFull and CarConfig.isAccFull set, so Update can
			// re-enable the click collider while a skill runs. Each case's in-progress check stops
			// a repeat click from restarting the effect.
			switch (SkillConfig.GetInstance ().manualReleaseSkillId) {
			case 5001:
				if (CarConfig.GetInstance ().isStoneToGoldIng) {
					break;
				}
				StoneToGold ();
				break;
			case 5002:
				if (CarConfig.GetInstance ().isFlying) {
					break;
				}
				ReleaseFlyCar ();
				break;
			case 5003:
				if (CarConfig.GetInstance ().isReleaseSuperIng) {
					break;
				}
				ReleaseSuper ();
				break;
			case 5004:
				if (CarConfig.GetInstance ().isReleaseMagnetIng) {
					break;
				}
				ReleaseMagnet ();
				break;
			case 5005:
				if (CarConfig.GetInstance ().isFlying || CarConfig.GetInstance().awardLevel
                    || UserInfos.GetInstance().isDropCliff || UserInfos.GetInstance().isHitGameOver) {
					break;
				}
				AwardLevel ();
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Adds one increaseRate step to the bar unless manual release is off, the award level is
	/// active or the bar is already full.
	/// </summary>
	public void IncreseCornNumToReleaseSkill(){
		if (!SkillConfig.GetInstance ().manualReleaseSkillStatus
			|| CarConfig.GetInstance().awardLevel) {
			return;
		}
		if (!isFull) {
			slider.value += increaseRate;
		}
	}

	void Update () {

		// With manual release off, both colliders and both shared charge flags are cleared every
		// frame and nothing else runs.
		if (SkillConfig.GetInstance ().manualReleaseSkillStatus == false) {
			if (childBoxCollider.enabled == true) {
				childBoxCollider.enabled = false;
			}
			if (boxCollider.enabled == true) {
				boxCollider.enabled = false;
			}
			CarConfig.GetInstance ().isAccFly = false;
			CarConfig.GetInstance ().isAccFull = false;
			return;
		}
		if (isFlyingDone) {
			FallLerpToZero ();
		} 
		// While paused, fallen or after game over, the click collider is off and the child's is
		// on, whatever the charge.
		if (UserInfos.GetInstance ().isPause || UserInfos.GetInstance ().isDropCliff || UserInfos.GetInstance ().isHitGameOver) {
			if (childBoxCollider.enabled != true) {
				childBoxCollider.enabled = true;
			}
			if (boxCollider.enabled != false) {
				boxCollider.enabled = false;
			}
		} else {
			// During play the shared isAccFull flag, not the local isFull, decides which collider
			// is live.
			if (CarConfig.GetInstance ().isAccFull) {
				//满时
				if (childBoxCollider.enabled != false) {
					childBoxCollider.enabled = false;
				}
				if (boxCollider.enabled != true) {
					boxCollider.enabled = true;
				}
			} else {
				//没有满时
				if (childBoxCollider.enabled != true) {
					childBoxCollider.enabled = true;
				}
				//没有满时
				if (boxCollider.enabled != false) {
					boxCollider.enabled = false;
				}
			}

		}


		// isAccFly acts as permission to charge. Full is recognised only while it is set and the
		// slider equals exactly 1.0f; then charging stops, isAccFull turns on and the skill tip
		// shows once.
		if (CarConfig.GetInstance ().isAccFly) {
			if (slider.value == 1.0f) {
				isFull = true;
				boxCollider.enabled = true;
				childBoxCollider.enabled = false;
				CarConfig.GetInstance ().isAccFly = false;
				CarConfig.GetInstance ().isAccFull = true;
				gameTip.ShowSkillTips ();
			}
		} else {
			// Without that permission, when not full and no countdown runs, the bar is forced back
			// to zero every frame, so steps added in the meantime never accumulate.
			if (!CarConfig.GetInstance ().isAccFly && !isFull) {
				if (!isFlyingDone) {
					currentTime = 0.0f;
					SetSliderValueToZero ();
				}
			}
		}
	}

	public void ShowBtcAcc(){
		background.enabled = true;
		foreground.enabled = true;
		icon.enabled = true;
	}

	public void HideBtcAcc(){
		background.enabled = false;
		foreground.enabled = false;
		icon.enabled = false;
	}

	/// <summary>
	/// Does nothing when the bar is already zero. It re-enables the child collider but leaves
	/// isFull as it is.
	/// </summary>
	public void SetSliderValueToZero(){
		if (slider.value != 0) {
			//没有满时
			if (childBoxCollider.enabled != true) {
				childBoxCollider.enabled = true;
			}
			slider.value = 0.0f;
			isFlyingDone = false;
			tempFallTime = 0.0f;
			tempFallSumTime = 0.0f;
		}
	}

	/// <summary>
	/// Counts the timer down by frame time. Once it reaches or passes zero it passes exactly 0.0f,
	/// so SetTime takes its ending branch.
	/// </summary>
	private void FallLerpToZero(){
		tempFallTime -= Time.deltaTime;
		if (tempFallTime > 0) {
			SetTime (tempFallTime);
		} else {
			SetTime(0.0f);
		}
	}

	/// <summary>
	/// A value of 0.0f ends the running skill: it resets the bar and timer, switches off whichever
	/// of stone-to-gold, super or magnet is marked active, and sets isAccFly so charging can
	/// restart. Any other value is shown as a fraction of tempFallSumTime.
	/// </summary>
	public void SetTime(float _leftTime){
		if (_leftTime == 0.0f) {
			slider.value = 0;
			isFull = false;
			isFlyingDone = false;

						//没有满时
						if (childBoxCollider.enabled != true) {
								childBoxCollider.enabled = true;
						}

			tempFallTime = 0.0f;
			tempFallSumTime = 0.0f;

			if(isStoneToGold){
				carControlor.IsOpenStoneToGold(false);
				CarConfig.GetInstance ().isAccFly = true;
				CarConfig.GetInstance ().isAccFull = false;
				CarConfig.GetInstance().isStoneToGold = false;
				CarConfig.GetInstance().isStoneToGoldIng = false;
			}

			if(isSuper){
				isSuper = false;
				CarConfig.GetInstance().super = false;
				carControlor.IsOpenSuperStatus(false);
				CarConfig.GetInstance ().isAccFly = true;
				CarConfig.GetInstance ().isAccFull = false;
				
				CarConfig.GetInstance().isReleaseSuper = false;
				CarConfig.GetInstance().isReleaseSuperIng = false;
			}

			if(isMagnet){
				isMagnet = false;
				CarConfig.GetInstance().magnet = false;
				carControlor.IsOpenMagnetStatus(false);
				CarConfig.GetInstance ().isAccFly = true;
				CarConfig.GetInstance ().isAccFull = false;
				
				CarConfig.GetInstance().isReleaseMagnet = false;
				CarConfig.GetInstance().isReleaseMagnetIng = false;
			}


		} else {
			// Example: a 10 s skill with 4 s left shows 0.4.
			percent = _leftTime / tempFallSumTime;
			slider.value = percent;
		}
	}

	/// <summary>
	/// Each timed release runs only if SkillConfig marks it available. It loads the skill's
	/// duration into both timer fields, sets isFlyingDone so Update starts the countdown, and
	/// disables the click collider.
	/// </summary>
	private void StoneToGold(){
		if(SkillConfig.GetInstance().cornToCellectStatusBySpecialClass == true) {
			AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_stoneToGold");
			skillAnim.SetSpriteName(3);
			TaskConfig.GetInstance().SetTaskDict(17, 1);
			
			CarConfig.GetInstance ().isStoneToGold = true;
			CarConfig.GetInstance ().isStoneToGoldIng = true;
			isStoneToGold = true;
			carControlor.IsOpenStoneToGold(true);

			tempFallTime = SkillConfig.GetInstance().cornToCellectBySpecialClass;
			tempFallSumTime = tempFallTime;
			
			isFlyingDone = true;
			boxCollider.enabled = false;
		}
	}


	/// <summary>
	/// Hands the same duration to the car's fly mode, so the bar empties over the flight. Unlike
	/// the other releases, it sets no CarConfig flag here.
	/// </summary>
	private void ReleaseFlyCar(){
		if (SkillConfig.GetInstance ().flyCarStatusBySpecialClass == true) {
			GameController.instance.DontShowMouse();
			skillAnim.SetSpriteName(0);
			TaskConfig.GetInstance().SetTaskDict(17, 1);
			
			isFlyingDone = true;
			boxCollider.enabled = false;
			tempFallTime = SkillConfig.GetInstance ().GetFlyCarTime ();
			tempFallSumTime = tempFallTime;
			carControlor.FlyModel(tempFallSumTime,true);
		}
	}	

	/// <summary>
	/// Same pattern with the super duration, undone by SetTime(0) or CloseSuper.
	/// </summary>
	private void ReleaseSuper(){
		if(SkillConfig.GetInstance().superStatusBySpecialClass == true){
			AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_super");
			skillAnim.SetSpriteName(4);
			TaskConfig.GetInstance().SetTaskDict(17, 1);
			
			CarConfig.GetInstance ().isReleaseSuper = true;
			CarConfig.GetInstance ().isReleaseSuperIng = true;
			tempFallTime = SkillConfig.GetInstance().GetSuperTime();
			tempFallSumTime = tempFallTime;

			isSuper = true;
			CarConfig.GetInstance().super = true;
			carControlor.IsOpenSuperStatus(true);

			isFlyingDone = true;
			boxCollider.enabled = false;
		}
	}

	/// <summary>
	/// Same pattern with the magnet duration, undone by SetTime(0) or CloseMagnetBySkill.
	/// </summary>
	private void ReleaseMagnet(){
		if(SkillConfig.GetInstance().magnetStatusBySpecialClass == true){
			AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_magnet");
			GameController.instance.DontShowMouse();
			skillAnim.SetSpriteName(2);
			TaskConfig.GetInstance().SetTaskDict(17, 1);
			
			CarConfig.GetInstance ().isReleaseMagnet = true;
			CarConfig.GetInstance ().isReleaseMagnetIng = true;
			tempFallTime = SkillConfig.GetInstance().GetMagnetTime();
			tempFallSumTime = tempFallTime;
			
			isMagnet = true;
			CarConfig.GetInstance().magnet = true;
			carControlor.IsOpenMagnetStatus(true);
			
			isFlyingDone = true;
			boxCollider.enabled = false;
		}
	}
	
	/// <summary>
	/// Enters the award level with no countdown. It spawns the entry animation under Root, sets the
	/// shared award flags, attaches AwardLevelParent to the award-level object and repositions that
	/// object and the car.
	/// </summary>
	private void AwardLevel(){

		GameObject _prefab = Resources.Load("Prefab/AwardLevelAnim/AwardEnterAnim") as GameObject;

		GameObject go = NGUITools.AddChild (GameObject.FindGameObjectWithTag ("Root"), _prefab);

		TaskConfig.GetInstance().SetTaskDict(17, 1);
		TaskConfig.GetInstance().SetTaskDict(15, 1);
		AchievementConfig.GetInstance().SetDict(16, 1);

		GameController.instance.DontShowMouse();
		bgController.IsAward2Level (true);
		CarConfig.GetInstance ().awardLevel = true;
		UserInfos.GetInstance ().canNotJumpWhenAwardLevel = true;
		
		awardLevel.AddComponent<AwardLevelParent> ();
		awardLevel.GetComponent<AwardLevelParent> ().ManualBtnAcc ();

		carControlor.GoToAwardLevel ();

		// Example: with the car at x 100, the award level goes to x 105, y -0.87, z 10, and the
		// car to x 106, y 9, keeping its own z.
		awardLevel.transform.position = new Vector3 (carControlor.transform.position.x + 5, -0.87f, 10.0f);
		carControlor.transform.position = new Vector3(awardLevel.transform.position.x + 1.0f,9,carControlor.transform.position.z);

		// The charge is dropped here because this skill runs no timer. SetSliderValueToZero leaves
		// isFull alone, so it is cleared below.
		SetSliderValueToZero ();
		carControlor.CanHitObstacleAndEnemy (false);
		
		isFull = false;
		isFlyingDone = false;
		//没有满时
		if (childBoxCollider.enabled != true) {
			childBoxCollider.enabled = true;
		}
		
		tempFallTime = 0.0f;
		tempFallSumTime = 0.0f;
	}

	/// <summary>
	/// 重生状态不需要充电
	/// </summary>
	public void CleanSkillStatus(){
		slider.value = 0;
		tempFallTime = 0.0f;
		tempFallSumTime = 0.0f;
		isFlyingDone = false;
		//没有满时
		if (childBoxCollider.enabled != true) {
			childBoxCollider.enabled = true;
		}
		//没有满时
		if (boxCollider.enabled != false) {
			boxCollider.enabled = false;
		}
		isFull = false;
		CarConfig.GetInstance ().isAccFly = true;
		CarConfig.GetInstance ().isAccFull = false;
	}

	/// <summary>
	/// Ends a running magnet early with the same reset SetTime(0) does, and also disables the click
	/// collider. Does nothing if no magnet is active.
	/// </summary>
	public void CloseMagnetBySkill(){
		if (isMagnet) {
			isFull = false;
			isFlyingDone = false;
			//没有满时
			if (childBoxCollider.enabled != true) {
				childBoxCollider.enabled = true;
			}
			//没有满时
			if (boxCollider.enabled != false) {
				boxCollider.enabled = false;
			}
			tempFallTime = 0.0f;
			tempFallSumTime = 0.0f;
			slider.value = 0;
			
			isMagnet = false;
			CarConfig.GetInstance().magnet = false;
			carControlor.IsOpenMagnetStatus(false);
			CarConfig.GetInstance ().isAccFly = true;
			CarConfig.GetInstance ().isAccFull = false;
			
			CarConfig.GetInstance().isReleaseMagnet = false;
			CarConfig.GetInstance().isReleaseMagnetIng = false;
		}
	}

	/// <summary>
	/// Same as CloseMagnetBySkill, for the super effect.
	/// </summary>
	public void CloseSuper(){
		if(isSuper){
			isFull = false;
			isFlyingDone = false;
			//没有满时
			if (childBoxCollider.enabled != true) {
				childBoxCollider.enabled = true;
			}
			//没有满时
			if (boxCollider.enabled != false) {
				boxCollider.enabled = false;
			}
			tempFallTime = 0.0f;
			tempFallSumTime = 0.0f;
			slider.value = 0;
			
			isSuper = false;
			CarConfig.GetInstance().super = false;
			carControlor.IsOpenSuperStatus(false);
			CarConfig.GetInstance ().isAccFly = true;
			CarConfig.GetInstance ().isAccFull = false;
			
			CarConfig.GetInstance().isReleaseSuper = false;
			CarConfig.GetInstance().isReleaseSuperIng = false;
		}
	}
}
