/*
 * Shows the result screen at the end of a run. Awake pulls its widgets from the GetCommponent
 * slots. Start stops the game audio, computes the final score, distance and coins, registers
 * FinishGameMediator and lays out the buttons. Update then counts the score and coin labels up
 * from 1 toward those totals, and a tap on the mask jumps straight to them. The mediator reads the
 * temp totals and toggles the back, share and guide widgets through the public methods, and
 * destroying the object unregisters the mediator.
 */
using System;
using UnityEngine;

//游戏结束界面
public class FinishGameView : MonoBehaviour {
	public UIButton backBtn;		//回到主界面的按钮
	public UIButton shareBtn;		//分享按钮
	public UILabel scoreRate;		//得分倍数
	public UILabel distance;		//飞行距离

	public UILabel corn;			//获得金币数
	public UISprite hightHistoryIcon;//是否为历史最高分
	private GameObject ShareInterface;
   
	public UILabel showScore;

	public UILabel cornRate;
	public UILabel currentScore;
	public UILabel historyHighestScore;
	public AcceptPkResponse tempAcceptPkResponse;
	private GameObject mask;
	private GameObject goToPay;


	[HideInInspector]
	public bool isAcceptPk = false;
	[HideInInspector]
	public bool isPk = false;

	/// <summary>
	/// Final totals set by setLabelValue. The labels animate toward them, while the mediator and
	/// the share panel read these fields instead of the label text.
	/// </summary>
	public int tempScore = 0;
	public int tempDistance = 0;
	public int tempCorn = 0;

	/// <summary>
	/// Current animated values of the score and the coins; both start at 1, so the count-up begins
	/// from 1 rather than 0.
	/// </summary>
	private float i = 1;
	private float j = 1;
	private float scoreSpeed = 0;
	private float cornSpeed = 0;
	private bool isShowScoreAnim = true;
	/// <summary>
	/// Fraction of the speed moved per frame. It is not scaled by frame time, so the count-up lasts
	/// a fixed number of frames.
	/// </summary>
	private	float intervalTime = 0.025f;                  //时间间隔

	//初始化函数
	private void Awake() {
		Init();
	}
	//初始化游戏物件
	private void Init() {
		// Each slot index must match the prefab's GetCommponent list; slots 1 and 2 are not read
		// here.
		GetCommponent com = GetComponent<GetCommponent> ();
		backBtn = com.GetDefaultGB<UIButton> (0);
		shareBtn = com.GetDefaultGB<UIButton> (3);      
		scoreRate = com.GetDefaultGB<UILabel> (4);
		distance = com.GetDefaultGB<UILabel> (5);


		corn = com.GetDefaultGB<UILabel> (6);
		hightHistoryIcon = com.GetDefaultGB<UISprite> (7);
		ShareInterface = com.defaultGameObject [8];


		showScore = com.GetDefaultGB<UILabel> (9);
		cornRate = com.GetDefaultGB<UILabel> (10);
		currentScore = com.GetDefaultGB<UILabel> (11);
		historyHighestScore = com.GetDefaultGB<UILabel> (12);
		mask = com.defaultGameObject [13];
		goToPay = com.defaultGameObject [14];
	}

	void Start () {
		AudioMngr.GetInstance().PlayMusic("menu");

		AudioMngr.GetInstance().StopFlyCarEffect();
		AudioMngr.GetInstance().StopWarningEffect();
		AudioMngr.GetInstance().StopBossEffect();

		setLabelValue ();
		// setLabelValue must run first, because the mediator's constructor immediately reads
		// tempScore and tempCorn and sends them.
		ApplicationFacade.GetInstance ().RegisterMediator (new FinishGameMediator(FinishGameMediator.NAME, this));
		onButtonEvent ();
		// The share button is hidden on every platform at this point. ShowBackBtn turns it on
		// later for platforms other than the three carrier ones, once the server has answered.
		if (CheckPlatform.IsMobilePlatform () || CheckPlatform.IsTelecomPlatform () || CheckPlatform.IsUnicomPlatform ()) {
			shareBtn.gameObject.SetActive (false);
			backBtn.transform.localPosition =new Vector3(0,-107.8f,0);
		} 
		else {
			backBtn.transform.localPosition=new Vector3(-110,-100,0);
			shareBtn.gameObject.SetActive (false);
		}
		GC.Collect();
	}
	//按钮事件
	private void onButtonEvent() {
		shareBtn.GetComponent<UIEventListener> ().onClick = onshareBtn;
		UIEventListener.Get (mask).onClick = onMaskBtn;
	}


	//设置标签值
	private void setLabelValue() {
		AudioMngr.GetInstance().PlayWarningEffect("UIEffect/ui_finish_score");
		isShowScoreAnim = true;
		historyHighestScore.text = UserInfos.GetInstance().highScore.ToString();
		this.scoreRate.text = string.Format("{0:P1}",SkillConfig.GetInstance().GetScoreIncreaseRate());
		showScore.text=UserInfos.GetInstance ().currentScore.ToString();
		this.cornRate.text = string.Format("{0:P1}",SkillConfig.GetInstance().GetCornIncreaseRate());
		tempScore = GetFinialScore();
		// The count-up speed is a share of the total. For example, 9000 gives a speed of 3000, a
		// per-frame step of 75 and about 120 frames; 200000 uses a fifth, 40000, which gives a
		// step of 1000 and about 200 frames.
		if (tempScore >= 100000) {
			scoreSpeed = tempScore / 5;
		} else {
			scoreSpeed = tempScore / 3;
		}

		tempDistance = UserInfos.GetInstance().finialDistance;
		TaskConfig.GetInstance().SetTaskDict((int)TaskConfig.TaskId.FLY_TOTALDISTANCE, tempDistance);
		TaskConfig.GetInstance().SetTaskDict((int)TaskConfig.TaskId.ONCE_FLY_DISTANCE, tempDistance);
		this.distance.text = tempDistance.ToString();
		tempCorn = GetFinialCornCount();
		// Coins use their full total as speed, a step of 2.5% per frame. They reach their total in
		// about 40 frames, before the score does.
		cornSpeed = tempCorn;
	}

	//游戏里一些动画的处理，比如得分的滚动
	private void Update() {
		if (isShowScoreAnim) {
			i = Mathf.MoveTowards(i, tempScore, intervalTime * scoreSpeed);
			// Splitting at the point drops the float's fractional part for display.
			currentScore.text = i.ToString().Split(new char[] { '.' })[0];
			if (i == tempScore) {
				isShowScoreAnim = false;
				AudioMngr.GetInstance().StopWarningEffect();
			}
			// With zero coins the value is set straight to the total instead of moving.
			j = cornSpeed > 0 ? Mathf.MoveTowards(j, tempCorn, intervalTime * cornSpeed) : tempCorn;
			corn.text = j.ToString().Split(new char[] { '.' })[0];
		}
	}

	/// <summary>
	/// Tapping the mask skips the count-up: the labels show the totals at once and the score sound
	/// stops.
	/// </summary>
	private void onMaskBtn(GameObject ob) {
		isShowScoreAnim = false;
		currentScore.text = tempScore.ToString();
		corn.text = tempCorn.ToString();
		AudioMngr.GetInstance().StopWarningEffect();
	}

	//得到最终得分
	public int GetFinialScore() {
		int scoreAfterDouble = 0;
		// Distance times the tier multiplier, plus the in-run score, scaled by the skill bonus and
		// truncated. For example, distance 6000 gives 9 × 6000 = 54000; adding a score of 1000
		// makes 55000, and a 0.1 bonus gives 60500.
		scoreAfterDouble = (int)((UserInfos.GetInstance().finialDistance * GetDistanceRate() + UserInfos.GetInstance().currentScore) * (1 + SkillConfig.GetInstance().GetScoreIncreaseRate()));
		return scoreAfterDouble;
	}

	//得到距离的分数
	public int GetDistanceRate() {
		// Multiplier tiers by distance: up to 5000 gives 10, up to 8000 gives 9, up to 10000 gives
		// 8, up to 15000 gives 7, and beyond that 5. A longer run therefore earns fewer points per
		// unit of distance.
		int numerator = 0;
		int distance = UserInfos.GetInstance().finialDistance;
		if (distance <= 5000) {
			numerator = 10;
		} else if (distance > 5000 && distance <= 8000) {
			numerator = 9;
		} else if (distance > 8000 && distance <= 10000) {
			numerator = 8;
		} else if (distance > 10000 && distance <= 15000) {
			numerator = 7;
		} else {
			numerator = 5;
		}
		return numerator;
	}

	//得到金币数
	public int GetFinialCornCount() {
		int corn = 0;
		// One coin per hundred points of in-run score, raised by the skill bonus and truncated.
		// For example, a score of 2500 with a 0.2 bonus gives 25 × 1.2 = 30.
		corn = (int)(UserInfos.GetInstance().currentScore/100 * (1 + SkillConfig.GetInstance().GetCornIncreaseRate()));
		return corn;
	}

	//返回金币
	public string GetCorn() {
		return corn.text;
	}

	//返回距离
	public string GetDistance() {
		return distance.text;
	}


	//分享按钮
	private void onshareBtn(GameObject ob) {
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		ShareInterface.gameObject.SetActive(true);
		ShareGameToPlatfom shareGame = ShareInterface.GetComponent<ShareGameToPlatfom>();
		shareGame.SetShowScoreContent(tempScore, tempDistance, tempCorn);
	}

	//显示回到主页按钮
	public void ShowBackBtn() {
		backBtn.gameObject.SetActive(true);
		if (CheckPlatform.IsMobilePlatform()) {
			shareBtn.gameObject.SetActive(false);
		}else if (CheckPlatform.IsTelecomPlatform()) {
			shareBtn.gameObject.SetActive(false);
		}else if (CheckPlatform.IsUnicomPlatform()) {
			shareBtn.gameObject.SetActive(false);
		} else {
			shareBtn.gameObject.SetActive(true);
		}
	}

	//隐藏回到主页按钮
	public void HideBackBtn() {
		// Both buttons end up hidden on every platform.
		backBtn.gameObject.SetActive(false);
		if (CheckPlatform.IsMobilePlatform()) {
			shareBtn.gameObject.SetActive(false);
		}else if (CheckPlatform.IsTelecomPlatform()) {
			shareBtn.gameObject.SetActive(false);
		} else {
			shareBtn.gameObject.SetActive(false);
		}
	}

	//显示PK失败提示"点击此处去充钱"的界面
	public void ShowGuideTip() {
		// The pay prompt appears only off the three carrier platforms, while HideGuideTip hides it
		// everywhere.
		if (CheckPlatform.IsMobilePlatform ()) {
			goToPay.SetActive(false);
		} else if (CheckPlatform.IsTelecomPlatform()) {
			goToPay.SetActive(false);
		}else if (CheckPlatform.IsUnicomPlatform()) {
			goToPay.SetActive(false);
		}else {
			goToPay.SetActive(true);
		}

	}
	//隐藏显示PK失败提示的界面
	public void HideGuideTip() {
		if (CheckPlatform.IsMobilePlatform ()) {
			goToPay.SetActive(false);
		} else if (CheckPlatform.IsTelecomPlatform()) {
			goToPay.SetActive(false);
		}else if (CheckPlatform.IsUnicomPlatform()) {
			goToPay.SetActive(false);
		}else {
			goToPay.SetActive(false);
		}
	}

	//是否显示最高分数图标
	public void IsShowHighestHistoryIcon(bool isShow) {
		hightHistoryIcon.gameObject.SetActive(isShow);
	}



	private void DestorySelf() {
		Destroy(gameObject);
	}

	private void OnDestroy() {
		// Unregisters the mediator that Start registered for this view.
		ApplicationFacade.GetInstance().RemoveMediator(FinishGameMediator.NAME);
	}
}
