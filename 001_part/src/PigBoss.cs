/*
 * Runs the boss as a state machine stepped in FixedUpdate from the shared GameBoss fields
 * isShowBoss and bossStatus. Once isShowBoss is set, ShowBoss drops the boss ahead of the car and
 * starts two timers: after 2 seconds the status turns to Attact, and after showBossTime the boss
 * retreats via BossDisappera. In Attact, per-step countdowns fire pooled Fire objects from two
 * muzzle points in one of four random patterns. Kill and Exit show dialog lines; Exit may end the
 * run and schedules Clean, which parks the boss off screen. Timings are reloaded from
 * BossConfigParseXML on each reset.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PigBoss : MonoBehaviour {


	private Transform fire1;
	private Transform fire2;
	
	private Transform carTransform;
	private CarControlor carControlor;
	private Transform dialogPosition;


	private Animator anim;
	private GameController gameController;


	//车与野猪的距离
	private int distanceToCar = 7;
	private int  currentLayer = 10 ;
	/// <summary>
	/// Selects which firing countdown advances; none means no firing, and only landing sets
	/// before10Seconds.
	/// </summary>
	private enum FireTime{
		before10Seconds,//喷火阶段一
		after10Seconds,//喷火阶段二
		none,//清空
	};
	private FireTime fireTimeType = FireTime.none;
	//对话内容
	private string[] dialogs = {
		"撞了我的孩子就想跑？！当我不存在啊！",
		"吃我一记无敌大萝卜！",
		"这次就先放你一马，下次再犯，定斩不饶。",
		"知道我的厉害了吧！",
	};
	//攻击
	private string[] attactDialogs = {
		"吃我一记大萝卜",
		"接招吧。",
		"看你死不死。",
		"来自野猪的愤怒",
		"我要让你付出代价",
		"接受制裁吧",
	};

	//展示Boss的时间
	private float showBossTime = 20f;
	//喷火距离	
	private float fireDistance = 1.2f;

	//喷火时间
	private float before10SecondsFireTime = 2.5f;
	private float tempBefore10SecondsFireTime = 0;

	private float After10SecondsFireTime = 1.5f;
	private float tempAfter10SecondsFireTime = 0;
	//多长时间转化阶段
	private float fireTime = 10f;
	/// <summary>
	/// Loaded from secondFireTime, while fireTime starts from firstFireTime; every phase switch
	/// after the first uses this value.
	/// </summary>
	private float tempFireTime = 0;


	/// <summary>
	/// move limits the ShowBoss setup to one step per appearance; moveAgain, set on landing, makes
	/// the boss track the car.
	/// </summary>
	private bool move = false;
	private bool moveAgain = false;
	private float randomFire = 0f;

	private void Awake(){
		Init();
	}
	
	
	
	private void Init(){
		GetCommponent getCommponent = GetComponent<GetCommponent>();
		// The component's defaultGameObject array must hold the two muzzle points at indexes 0 and
		// 1 and the dialog anchor at index 2.
		fire1 = getCommponent.defaultGameObject[0].transform;
		fire2 = getCommponent.defaultGameObject[1].transform;
		dialogPosition = getCommponent.defaultGameObject[2].transform;
	
	}

	//初始化人物配置
	private void InitBossConfig(){
		// Invariant culture makes a config value such as 1.5 parse the same on any device locale;
		// a malformed value throws FormatException.
		showBossTime = float.Parse(BossConfigParseXML.GetValueById("bossExistTime"), System.Globalization.CultureInfo.InvariantCulture);
		fireDistance = float.Parse(BossConfigParseXML.GetValueById("fireDistance"), System.Globalization.CultureInfo.InvariantCulture);
		
		
		before10SecondsFireTime = float.Parse(BossConfigParseXML.GetValueById("firstClipTime"), System.Globalization.CultureInfo.InvariantCulture);
		tempBefore10SecondsFireTime = float.Parse(BossConfigParseXML.GetValueById("firstClipTime"), System.Globalization.CultureInfo.InvariantCulture);
		
		After10SecondsFireTime = float.Parse(BossConfigParseXML.GetValueById("secondClipTime"), System.Globalization.CultureInfo.InvariantCulture);
		tempAfter10SecondsFireTime = float.Parse(BossConfigParseXML.GetValueById("secondClipTime"), System.Globalization.CultureInfo.InvariantCulture);
		
		
		
		// For example, with firstFireTime 10 and secondFireTime 8, phase two begins 10 seconds
		// into Attact and the countdown is then refilled to 8.
		fireTime = float.Parse(BossConfigParseXML.GetValueById("firstFireTime"), System.Globalization.CultureInfo.InvariantCulture);
		tempFireTime = float.Parse(BossConfigParseXML.GetValueById("secondFireTime"), System.Globalization.CultureInfo.InvariantCulture);
	}
	
	
	//初始化人物配置
	private void InitBossDialogue(){
		attactDialogs[0] = BossConfigParseXML.GetValueById("dialogue1");
		attactDialogs[1] = BossConfigParseXML.GetValueById("dialogue2");
		attactDialogs[2] = BossConfigParseXML.GetValueById("dialogue3");
		attactDialogs[3] = BossConfigParseXML.GetValueById("dialogue4");
		attactDialogs[4] = BossConfigParseXML.GetValueById("dialogue5");
		attactDialogs[5] = BossConfigParseXML.GetValueById("dialogue6");

		
	}
	/// <summary>
	/// The car is found by the Player tag and GameController by the GameControl object name; Exit
	/// relies on both.
	/// </summary>
	void Start () {
		InitBossDialogue();
		InitBossConfig();
		anim = gameObject.GetComponent<Animator>();
		gameController = GameObject.Find("GameControl").GetComponent<GameController>();
		carTransform = GameObject.FindGameObjectWithTag("Player").transform;
		carControlor = carTransform.GetComponent<CarControlor>();
	}
	void FixedUpdate(){

		// While the hit animation plays, the whole state machine is frozen, including the
		// isShowBoss handling.
		if (GameBoss.GetInstant().bossStatus == BossStatus.PlayHitAnim) {
			return;
		}
		BossOut();
	}

	private void BossOut(){
              
		// CallBigPigBoss raises isShowBoss, and it stays true until Exit, Clean or BossDisappera
		// clears it, so ShowBoss runs every step; the dialog flags are cleared on each of those
		// steps.
		if (GameBoss.GetInstant().isShowBoss) {
			//初始化
			isShowKillPlayerDailog = false;
			isShowExitDailog = false;

            ShowBoss();
		}

		switch (GameBoss.GetInstant().bossStatus) {

		case BossStatus.Show:
			isShowKillPlayerDailog = false;
			isShowExitDailog = false;
			break;

		case BossStatus.Attact:
			isShowKillPlayerDailog = false;
			isShowExitDailog = false;

			AttactPlayer();
			break;

		case BossStatus.Kill:
			isShowExitDailog = false;

			KillPlayer();
			break;
		case BossStatus.Exit:
			// Stopping both timers keeps BossTime from calling BossDisappera once the exit has
			// begun.
			StopCoroutine("ShowBossTime");
			StopCoroutine("BossTime");
			isShowKillPlayerDailog = false;
			Exit();
			break;
		}
	
	}
	
	/** 展示boss*/
	private void ShowBoss(){
		if(!move){
			rigidbody2D.isKinematic = false;
			rigidbody2D.gravityScale = 80;
			// The boss starts 4 units above its current height and falls with gravity 80 until
			// OnCollisionEnter2D lands it.
			transform.position = new Vector3(carTransform.position.x + distanceToCar,transform.position.y + 4,currentLayer);
			// Started by name so that the StopCoroutine calls with the same strings can stop them.
			StartCoroutine("ShowBossTime");
            StartCoroutine("BossTime");
			move = true;
		}
		if(moveAgain){
			// After landing, the boss is pinned at a height of 0.3 and distanceToCar ahead of the
			// car on every step.
			transform.position = new Vector3(carTransform.position.x + distanceToCar,0.3f,currentLayer);
		}
	}

	IEnumerator ShowBossTime(){
		
		yield return new WaitForSeconds(2f);
		// Attact begins 2 seconds after the drop whether or not the boss has landed; firing waits
		// until landing sets fireTimeType.
		GameBoss.GetInstant().bossStatus = BossStatus.Attact;
	}
	
	IEnumerator BossTime(){

        yield return new WaitForSeconds(showBossTime);

		BossDisappera();
	} 

	void OnCollisionEnter2D(Collision2D coll){
		
		if(coll.gameObject.tag == "Land" || coll.gameObject.tag == "GetScoreObstacle"){
			rigidbody2D.isKinematic = true;
			rigidbody2D.gravityScale = 1;
			transform.localRotation = Quaternion.Euler(0,-180,0);
			//对话框
            GameObject bossDialog = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("BossDialog"));
            bossDialog.transform.localPosition = new Vector3(1.46f,1.46f,0f);
            
            bossDialog.transform.localRotation = Quaternion.Euler(0,-180,0);
            
            
            BossDialog boss = bossDialog.transform.GetComponent<BossDialog>();
            boss.SetLabel(dialogs[0]);

			fireTimeType = FireTime.before10Seconds;

			CameraFollowCar.instance.ShakeCameraByBoss();

			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			moveAgain = true;
		}
	}


	private void AttactPlayer() {

		// Both phase methods run on each step, but only the one that matches fireTimeType advances
		// its countdown.
		Before10Seconds();

		// Counts from entering Attact, not from landing; when it expires the phase becomes
		// after10Seconds and the timer is refilled from tempFireTime.
		fireTime -= Time.fixedDeltaTime;
		if(fireTime <= 0f){
			fireTimeType = FireTime.after10Seconds;
			fireTime = tempFireTime;
		}
        
        After10Seconds();
	}
	
	//第一阶段（10秒之前）
	private void Before10Seconds(){
		
		if (fireTimeType == FireTime.before10Seconds) {
			before10SecondsFireTime -= Time.fixedDeltaTime;

			// For example, with firstClipTime 2.5 the warning sound plays once 1.7 seconds in, at
			// 0.8 seconds left, and a volley fires at 2.5 seconds before the timer reloads.
			if(before10SecondsFireTime <= 0.8f && isBullet1){
				//临喷火声音
				AudioMngr.GetInstance().PlayBossEffect("GameEffect/beforeBossAttract");
				isBullet1 = false;
			}
			
			if(before10SecondsFireTime <= 0){
				
				RandomAttact();
				
				before10SecondsFireTime = tempBefore10SecondsFireTime;
				isBullet1 = true;
			}
		}
	}
	/// <summary>
	/// True while the warning for the current phase-one countdown has not yet played.
	/// </summary>
	private bool isBullet1 = true;
	
	
	//第二阶段（10秒之后）
    
	private void After10Seconds(){
		if (fireTimeType == FireTime.after10Seconds){
			After10SecondsFireTime -= Time.fixedDeltaTime;
			// Uses the same scheme with secondClipTime; a reload value of 0.8 or less plays the
			// warning on the first step.
			if(After10SecondsFireTime <= 0.8f && isBullet2){
			AudioMngr.GetInstance().PlayBossEffect("GameEffect/beforeBossAttract");
				isBullet2 = false;
			}
			
			if(After10SecondsFireTime <= 0){
				RandomAttact();
				After10SecondsFireTime = tempAfter10SecondsFireTime;
				isBullet2 = true;
			}
		}
	}
	private bool isBullet2 = true;

    /// <summary>
    /// Set once the kill line shows; Show, Attact and isShowBoss steps clear it, so a later Kill
    /// shows the line again.
    /// </summary>
    private bool isShowKillPlayerDailog = false;

	
	private void ShowAttactDialog(){
		// Random.Range with ints excludes the maximum, so this yields 1 or 2 and an attack line
		// shows about half the time.
		int randomDialog = UnityEngine.Random.Range(1,3);
		
		if(randomDialog == 1){
			//对话框
            GameObject bossDialog = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("BossDialog"));
            bossDialog.transform.localPosition =     new Vector3(1.46f,1.46f,0f);
            
			bossDialog.transform.localRotation = Quaternion.Euler(0,-180,0);
			
			
			BossDialog boss = bossDialog.transform.GetComponent<BossDialog>();
			boss.SetLabel(attactDialogs[UnityEngine.Random.Range(0,attactDialogs.Length)]);

		}
	}
	
	//随机攻击方式
	private void RandomAttact(){

		AudioMngr.GetInstance().PlayBossEffect("GameEffect/bossAttracting");

		ShowAttactDialog();
		//4种
		int value = UnityEngine.Random.Range(1,5);
		//单发火
		switch(value){
		case 1:
			AttactOne();
			break;
		case 2:
			//双发
			AttactTwo();
			break;
		case 3:
			AttactThree();
			break;

		case 4:
			AttactFore();
			break;
		}
		
	}
	//单发
	private void AttactOne(){
		// A value of 1 or 2 picks muzzle fire1 or fire2.
		int random = UnityEngine.Random.Range(1,3);
		
		
		
		switch(random){
			
		case 1:
			GameObject bullet1 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet1.GetComponent<Fire>().isMove = true;
			// Bullets are parented to the boss and take the muzzle's localPosition, with z forced
			// to 0.
			bullet1.transform.localPosition = new Vector3(fire1.localPosition.x,fire1.localPosition.y,0f);
			break;
			
		case 2:
			GameObject bullet2 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet2.GetComponent<Fire>().isMove = true;
			bullet2.transform.localPosition = new Vector3(fire2.localPosition.x,fire2.localPosition.y,0f);
			break;
		}

	}


	//双发
    private void AttactTwo()
    {
		int random = UnityEngine.Random.Range(1,3);
		
		
		
		switch(random){
			
		case 1:
			
			GameObject bullet1 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet1.GetComponent<Fire>().isMove = true;
			bullet1.transform.localPosition = new Vector3(fire1.localPosition.x,fire1.localPosition.y,0f);
			
			GameObject bullet2 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet2.GetComponent<Fire>().isMove = true;
			// The second bullet sits fireDistance further along local x, for example 1.2 units.
			bullet2.transform.localPosition = new Vector3(fire1.localPosition.x+fireDistance,fire1.localPosition.y,0f);
			break;
			
		case 2:
			GameObject bullet3 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet3.GetComponent<Fire>().isMove = true;
			bullet3.transform.localPosition = new Vector3(fire2.localPosition.x,fire2.localPosition.y,0f);

			GameObject bullet4 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet4.GetComponent<Fire>().isMove = true;
			bullet4.transform.localPosition = new Vector3(fire2.localPosition.x+fireDistance,fire2.localPosition.y,0f);

			break;
		}
	}



	private void AttactThree(){

		GameObject bullet1 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
		bullet1.GetComponent<Fire>().isMove = true;
		bullet1.transform.localPosition = new Vector3(fire1.localPosition.x,fire1.localPosition.y,0f);

        
		GameObject bullet2 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
		bullet2.GetComponent<Fire>().isMove = true;
		bullet2.transform.localPosition = new Vector3(fire1.localPosition.x,fire1.localPosition.y,0f);
	}

	private void AttactFore(){

		int random = UnityEngine.Random.Range(1,3);
		
		
		
		// The chosen muzzle fires three bullets spaced fireDistance apart, for example at offsets
		// 0, 1.2 and 2.4.
		switch(random){
			

		case 1:
			
			GameObject bullet1 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet1.GetComponent<Fire>().isMove = true;
			bullet1.transform.localPosition = new Vector3(fire1.localPosition.x,fire1.localPosition.y,0f);
			
			GameObject bullet2 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet2.GetComponent<Fire>().isMove = true;
			bullet2.transform.localPosition = new Vector3(fire1.localPosition.x+fireDistance,fire1.localPosition.y,0f);
			
			GameObject bullet3 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet3.GetComponent<Fire>().isMove = true;
			bullet3.transform.localPosition = new Vector3(fire1.localPosition.x+fireDistance+fireDistance,
			                                              fire1.localPosition.y,0f);
			break;
			
		case 2:
			GameObject bullet4 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet4.GetComponent<Fire>().isMove = true;
			bullet4.transform.localPosition = new Vector3(fire2.localPosition.x,fire2.localPosition.y,0f);
			
			GameObject bullet5 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet5.GetComponent<Fire>().isMove = true;
			bullet5.transform.localPosition = new Vector3(fire2.localPosition.x+fireDistance,fire2.localPosition.y,0f);
			

			GameObject bullet6 = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("Fire"));
			bullet6.GetComponent<Fire>().isMove = true;
			bullet6.transform.localPosition = new Vector3(fire2.localPosition.x+fireDistance+fireDistance,
			                                              fire2.localPosition.y,0f);
			
			break;
		}

	}

	
	private void KillPlayer() {
		// KillPlayer runs on every step in Kill; the flag limits it to one dialog.
		if (!isShowKillPlayerDailog) {
            GameObject bossDialog = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("BossDialog"));

            bossDialog.transform.localPosition =     new Vector3(1.46f,1.46f,0f);
			
			bossDialog.transform.localRotation = Quaternion.Euler(0,-180,0);
			
			BossDialog boss = bossDialog.transform.GetComponent<BossDialog>();
			boss.SetLabel(dialogs[1]);
			isShowKillPlayerDailog = true;
		}
	}

   
    private bool isShowExitDailog = false;
	
	/*
	 * 退场方式
	 */
	private void Exit(){
		// Exit runs on every step while the status is Exit, so these resets repeat until Clean
		// changes the status.
		InitBossConfig();
		fireTimeType = FireTime.none;
		GameBoss.GetInstant().isShowBoss = false;
		move = false;
		moveAgain = false;
		carControlor.isGameOver = true;
		carControlor.rigidbody2D.velocity = Vector2.zero;
		
		// times counts Exit steps since the last Clean; only the first step, where times becomes
		// 1, can call DeathCar.
		times ++;
		
		if(times < 2){
			// DeathCar runs when isHitByFire, isHitBabyPigAgain and dropCliffAndBossInGame are all
			// false, or otherwise when isHitGameOver is true.
			if (!CarConfig.GetInstance().isHitByFire && !CarConfig.GetInstance().isHitBabyPigAgain && 
			    !CarConfig.GetInstance().dropCliffAndBossInGame) {

				gameController.DeathCar();
			}else if(UserInfos.GetInstance().isHitGameOver){

				gameController.DeathCar();
			}
		}
		
		
		//重力设置
		rigidbody2D.isKinematic = true;
		rigidbody2D.gravityScale = 1;
		rigidbody2D.velocity = Vector2.zero;
		StopCoroutine("BossTime");
		
		anim.SetBool("Win",true);
		StartCoroutine("CleanStatus");

		if(!isShowExitDailog){

			// GameObject.Find returns one active dialog clone, which is dismissed before the exit
			// line appears; the flag limits this to a single step.
			GameObject currentDialog = GameObject.Find("BossDialog(Clone)");
			if(currentDialog != null){
				currentDialog.GetComponent<BossDialog>().DestroySelf();
			}
            GameObject bossDialog = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("BossDialog"));
    
            bossDialog.transform.localPosition = new Vector3(1.46f,1.46f,0f);
			bossDialog.transform.localRotation = Quaternion.Euler(0,-180,0);
			BossDialog boss = bossDialog.transform.GetComponent<BossDialog>();
			boss.SetLabel(dialogs[3]);
			isShowExitDailog = true;
		}
	}
	
	/*
	 * 清楚状态
	 */
	IEnumerator CleanStatus(){
		
		yield return new WaitForSeconds(GameBoss.GetInstant().bossExitTime);
		Clean();
	}
	
	
	private void Clean(){
		
		// Resets shared state so the next summon starts with callBossTimes at 0 and status None,
		// then parks the boss at (-10,0,10) with its collider ready for the next landing.
		GameBoss.GetInstant().bossStatus = BossStatus.None;
		GameBoss.GetInstant().isShowBoss = false;
		GameBoss.GetInstant().callBossTimes = 0;
		times = 0;
		anim.SetBool("Win",false);

		transform.position = new Vector3(-10f,0f,10f);
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		StopCoroutine("CleanStatus");
		StopCoroutine("BossTime");
	}
	
	
	
	private int times = 0;


	//boss power
	public void  BossDisappera(){
		InitBossConfig();
		fireTimeType = FireTime.none;
		GameBoss.GetInstant().callBossTimes = 0;
		GameBoss.GetInstant().bossStatus = BossStatus.None;
		GameBoss.GetInstant().isShowBoss = false;
		
		GameObject currentDialog = GameObject.Find("BossDialog(Clone)");
		if(currentDialog != null){
			Destroy(currentDialog);
		}
        GameObject bossDialog = NGUITools.AddToChild(gameObject,ItemPool.GetInstance().GetItem("BossDialog"));
        bossDialog.transform.localPosition = new Vector3(1.46f,1.46f,0f);
        
        bossDialog.transform.localRotation = Quaternion.Euler(0,-180,0);
        
        
        BossDialog boss = bossDialog.transform.GetComponent<BossDialog>();
		boss.SetLabel(dialogs[2]);
		
		move = false;
		
		moveAgain = false;

		StopCoroutine("CleanStatus");

		rigidbody2D.isKinematic = true;
		rigidbody2D.gravityScale = 1;
		rigidbody2D.velocity = Vector2.zero;
		transform.position = new Vector3(-10f,0f,10f);
		
		
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
        
	}


     //销毁boss by GameCamera
	public void DestroyBoss(){
		// Resets the boss without a dialog; unlike BossDisappera, it leaves isShowBoss unchanged.
		StopCoroutine("BossTime");
		StopCoroutine("CleanStatus");
		anim.SetBool("Win",false);
		move = false;
		moveAgain = false;
		
		
		
		InitBossConfig();
		
		rigidbody2D.isKinematic = true;
		rigidbody2D.gravityScale = 1;
		rigidbody2D.velocity = Vector2.zero;
		
		GameBoss.GetInstant().bossStatus = BossStatus.None;
		GameBoss.GetInstant().callBossTimes = 0;
		
		fireTimeType = FireTime.none;
		
		transform.position = new Vector3(-10f,0f,10f);
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		

	}
}
