/*
 * Drives a chasing boss along the X axis. FixedUpdate, skipped while paused, publishes the boss X
 * to BossConfig and then runs, in order, the pinned-position step, tracking, the racing game-over
 * check, the win step and the warning-level update. SetBossTrackCarStatus(true) starts tracking;
 * when the camera is closer than minRacingWithCar the boss switches to racing, and racing raises
 * willOver once the boss is far enough ahead of the player. The covered and mid-scene stops zero
 * BossConfig.normalSpeed and the added speeds, the covered paths saving normalSpeed in
 * tempBossVelocity and restoring it after stopBossTime through coroutines. State is shared through
 * the objects returned by BossConfig, TempValue, UserInfos and CarConfig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SunBoss : MonoBehaviour
{
    Vector2 tempVec2;

    Animator animator;

    private float bossNormalAddSpeed;

    private float bossRaceAddSpeed;

    /// <summary>
    /// Held negated: a config value of 2 becomes -2, so CheckIsGameOver fires once the boss X
    /// exceeds the player X by more than 2.
    /// </summary>
    private float gameOverDis;

    PolygonCollider2D polygon2d;

    private int disFlag;
    public SpriteRenderer sunCoveredPosition;

    Transform myTransform;

    Transform cameraTransform;

    /// <summary>
    /// Seconds the boss has spent close enough to race; reaching 10 plays the Change animation, and
    /// leaving range, an end effect and several other steps reset it.
    /// </summary>
    private float PursueTime = 0;
    
    public Rigidbody2D myRigid2D;

    private bool isTrack = false;

    private bool isRace = false;

    private bool isWinner = false;

    private bool isNothing =false;

    private float stopBosstime = 5.0f;

    private bool isMisic = false;

    private bool isFlag = false;

    private bool IsPlayingEndEffect = false;

    public SpriteRenderer sunShine;

#region Flag
    /// <summary>
    /// Counts consecutive warning updates in the Flag band so bossComingFlag is raised only on the
    /// first of them.
    /// </summary>
    private int showBossFlagTimes;
#endregion
  
    private float carVelocity;

    private float maxVelocity;

    private float minVelocity;

    private int diss;

    private float disBossWarning;

    private bool isPlayerWinEffect = false;

    private bool isLoopEffect = false;

    #region Start and Init
	void Awake()
    {
        Init();
        myTransform = transform;
    }

    void Start()
    {
        InitBossConfig();
        myRigid2D = gameObject.GetComponent<Rigidbody2D>();
        myRigid2D.velocity = Vector2.zero;
        animator = gameObject.GetComponent<Animator>();
        polygon2d = GetComponent<PolygonCollider2D>();
        cameraTransform = Camera.main.transform;
		PursueTime = 0;
    }

    void Init()
    {
        GetCommponent self = GetComponent<GetCommponent>();
        // Index 0 is the covered sprite and index 1 the shine; the cover and uncover paths that
        // touch them toggle them in opposite directions.
        sunCoveredPosition = self.GetDefaultGB<SpriteRenderer>(0);
        sunShine = self.GetDefaultGB<SpriteRenderer>(1);
    }

    void InitBossConfig()
    {
        bossNormalAddSpeed = ClientConstantConfigParseXML.GetValueById("bossNormalAddSpeed");
        bossRaceAddSpeed = ClientConstantConfigParseXML.GetValueById("bossRaceAddSpeed");
        gameOverDis = - ClientConstantConfigParseXML.GetValueById("gameOverDistance");
        // Replaces the 5 second field default.
        stopBosstime = ClientConstantConfigParseXML.GetValueById("stopBossTime");
    }
    #endregion

    void FixedUpdate()
    {
        if (TempValue.GetInstance().isGamePause)
            return;
        
        BossConfig.GetInstant().bossCurrentDistance = myTransform.position.x;

        // Order matters within one step: a game over found by the racing check sets willOver,
        // which SetBossWarning then reads to return early.
        SetBossNothingStatus();
        BossTrackingCar();
        BossRacingCarStatus();
        BossWinnedStatus();
        
        SetBossWarning();
    }


    void SetBossCatchCarMusicEffect()
    {
        // Truncated to whole units, so any distance from 6.0 up to just under 7 counts as 6.
        diss = (int)Mathf.Abs(Vector3.Distance(myTransform.position, cameraTransform.position));
        if (diss == 6 && !isMisic)
        {
            isMisic = true;
        }
        else if (diss != 6)
        {
            isMisic = false;
        }
    }

    /// <summary>
    /// 是否在此距离进行火焰能量提醒操作
    /// </summary>
    void SetBossWarning()
    {
        if (TempValue.GetInstance().IsBossInMidSence || UserInfos.GetInstance().isBossFlagDropCliff || TempValue.GetInstance().willOver) return;
        // Positive when the boss is behind the camera; this gap is compared against bands derived
        // from car speed.
        disBossWarning = cameraTransform.position.x - myTransform.position.x;

        carVelocity = CarConfig.GetInstance().carCurrentVelocity;

        // Base speed v: a nonzero carBeforeDeadVelocity wins; else a stopped car after a flower
        // hit uses tempCarVelocity, a stone hit uses beforeHitStoneVelocity, otherwise the current
        // speed. Bands are then 2v and 4v; with v = 5 a gap over 20 shows Nothing, 10 to 20
        // FireFlare, 7.8 to 10 Flag, under 7.8 AnimStop.
        if (UserInfos.GetInstance().carBeforeDeadVelocity == 0)
        {
            if (carVelocity == 0 && TempValue.GetInstance().isHitFlower)
            {
                maxVelocity = TempValue.GetInstance().tempCarVelocity * 4;
                minVelocity = TempValue.GetInstance().tempCarVelocity * 2;
            }
            else if (TempValue.GetInstance().isHitStone)
            {
                maxVelocity = TempValue.GetInstance().beforeHitStoneVelocity * 4;
                minVelocity = TempValue.GetInstance().beforeHitStoneVelocity * 2;
            }
            else
            {
                maxVelocity = carVelocity * 4;
                minVelocity = carVelocity * 2;
            }
        }
        else
        {
            maxVelocity = UserInfos.GetInstance().carBeforeDeadVelocity * 4;
            minVelocity = UserInfos.GetInstance().carBeforeDeadVelocity * 2;
        }

        // While flying or covered the warning is forced to AnimStop and the coming flag is
        // cleared.
        if (!CarConfig.GetInstance().isFlying && !UserInfos.GetInstance().isBossCovered)
        {
            //超出最大烧伤距离
            if (disBossWarning > maxVelocity)
            {
                TempValue.GetInstance().bossWarningShow = (int)BossWarning.Nothing;
                showBossFlagTimes = 0;
            }
            //在最大和最小烧伤距离之间
            else if (disBossWarning <= maxVelocity && disBossWarning >= minVelocity)
            {
                TempValue.GetInstance().bossWarningShow = (int)BossWarning.FireFlare;
                showBossFlagTimes = 0;
            }
            //在最小烧伤距离和火堆之间
            else if (disBossWarning < minVelocity && disBossWarning >= 7.8f)
            {
                TempValue.GetInstance().bossWarningShow = (int)BossWarning.Flag;
                showBossFlagTimes++;
                if (showBossFlagTimes == 1)
                {
                    TempValue.GetInstance().bossComingFlag = true;
                }
            }
            //在火堆进退位之间
            else if (disBossWarning < 7.8f)
            {
                showBossFlagTimes = 0;
                TempValue.GetInstance().bossWarningShow = (int)BossWarning.AnimStop;
            }
        }
        else
        {
            showBossFlagTimes = 0;
            TempValue.GetInstance().bossComingFlag = false;
            TempValue.GetInstance().bossWarningShow = (int)BossWarning.AnimStop;
        }
    }

    /// <summary>
    /// Sets the boss track car status.
    /// </summary>
    /// <param name="isTracking">If set to <c>true</c> is tracking.</param>
    public void SetBossTrackCarStatus(bool isTracking)
    {
        if (isTracking)
        {
            Vector3 temp = myTransform.position;
			if (CarConfig.GetInstance().isBuyLife) {	// 购买道具复活时，火神下一关紧贴车后
				CarConfig.GetInstance().isBuyLife = false;
			} else {
				// Otherwise the boss is moved back to changePosition; either way y and z are
				// fixed.
				temp.x = BossConfig.GetInstant().changePosition;
			}
			// 判断是否购买道具，为 YES，则紧贴火车后
            temp.y = 3.8f;
            temp.z = BossConfig.GetInstant().bossDepth;
            myTransform.position = temp;
            isTrack = true;
			PursueTime = 0;
        }
        else
        {
            // Passing false leaves isTrack as it is and instead pins the boss X to changePosition
            // every physics step until SetStatusFalse clears isNothing.
            isNothing = true;
        }
    }

    /// <summary>
    /// Bosses the tracking car.
    /// </summary>
    void BossTrackingCar()
    {
        if (isTrack)
        {
            float tempCurrentDistance = cameraTransform.position.x - myTransform.position.x;
            // Inside the racing range each step reapplies racing velocity and counts PursueTime;
            // outside it PursueTime resets.
            if (tempCurrentDistance < BossConfig.GetInstant().minRacingWithCar)
            {
                SetBossRacingCarStatus(true);
                PlayBossAccelerationAnimator();
            }
            else
            {
                tempVec2 = myRigid2D.velocity;
                // The cap only applies once normalSpeed reaches maxBossSpeed: normalSpeed 8,
                // maxBossSpeed 10 and bossRaceAddSpeed 2 give 10, under the cap of 12.
                tempVec2.x = BossConfig.GetInstant().normalSpeed + bossRaceAddSpeed;
                if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
                {
                    tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
                }
				PursueTime = 0;
                myRigid2D.velocity = tempVec2;
            }
        }
    }

    void PlayBossAccelerationAnimator()
    {
        if (IsPlayingEndEffect)
        {
            PursueTime = 0;
            return;
        }

        // Inside FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s it takes 500 close
        // steps to reach 10 seconds.
        PursueTime += Time.deltaTime;
        if (PursueTime >= 10)
        {
            animator.SetBool("Change", true);
            PursueTime = 0;
            // Started by name so BossRacingCarStatus can stop it by name when the game ends.
            StartCoroutine("StopChangeAnim");
        }
    }

	IEnumerator StopChangeAnim()
	{
		yield return new WaitForSeconds(1.0f);
		animator.SetBool("Change", false);
		PursueTime = 0;
    }

    /// <summary>
    /// Sets the boss racing car status.
    /// </summary>
    /// <param name="isRacing">If set to <c>true</c> is racing.</param>
    void SetBossRacingCarStatus(bool isRacing)
    {
        if (isRacing)
        {
            tempVec2 = myRigid2D.velocity;
            // Racing adds bossNormalAddSpeed but caps against maxBossSpeed plus bossRaceAddSpeed.
            tempVec2.x = BossConfig.GetInstant().normalSpeed + bossNormalAddSpeed;
            if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
            {
                tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
            }
            isRace = true;
            myRigid2D.velocity = tempVec2;
        }
    }

    void BossRacingCarStatus()
    {
        if (isRace)
        {
            // isRace stays set, so after willOver is raised this repeats every step until
            // SetStatusFalse; Bullet and NightCloud recover themselves while willOver holds.
            if (CheckIsGameOver())
            {
                TempValue.GetInstance().willOver = true;
                animator.SetBool("Change", false);
                StopCoroutine("StopChangeAnim");
                animator.SetBool("Win", true);
            }
        }
    }

    #region Race
    bool CheckIsGameOver()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("Player");
        if (obj != null)
        {
			
            // In the mid scene the race can't be lost.
            if (CarConfig.GetInstance().isMidScene)
                return false;
            return obj.transform.position.x - myTransform.position.x < gameOverDis;
        }
        else
        {
            GLogger.LogError("==============没有当前汽车=============");
            return false;
		}
    }


	#endregion


    void SetBossNothingStatus()
    {
        if (isNothing)
        {
            myTransform.position = new Vector3(BossConfig.GetInstant().changePosition, myTransform.position.y, 0);
        }
    }

    public void SetBossCoveredStatus(bool isCover)
    {
        if (isCover)
        {
            // Undoing an earlier cover first restores normalSpeed and stops the running
            // WaitAndPrint, so a repeat hit saves the real speed rather than 0 into
            // tempBossVelocity and restarts the full timer.
            ReSetBossCovered();
            animator.SetBool("Hited", true);
            UserInfos.GetInstance().isBossCovered = true;
            IsPlayingEndEffect = true;
            sunCoveredPosition.enabled = true;
            sunShine.enabled = false;
            BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            // With normalSpeed and both added speeds at 0, tracking and racing assign an X
            // velocity of 0.
            BossConfig.GetInstant().normalSpeed = 0;
            SetBossSpeedToZero();
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            CarConfig.GetInstance().stopBossTimes += 1;

            StartCoroutine("WaitAndPrint");

        }
    }

    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(stopBosstime); 
        CancelBossCoveredStatus(true);
    }

    /// <summary>
    /// Only acts while covered; it leaves the collider and IsPlayingEndEffect untouched.
    /// </summary>
    public void ReSetBossCovered()
    {
        if (UserInfos.GetInstance().isBossCovered)
        {
            animator.SetBool("Hited", false);
            UserInfos.GetInstance().isBossCovered = false;
            sunCoveredPosition.enabled = false;
            sunShine.enabled = true;
            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            StopBossCoroutine();
        }
    }

    void CancelBossCoveredStatus(bool isCancel)
    {
        if (isCancel)
        {
            animator.SetBool("Hited", false);
            UserInfos.GetInstance().isBossCovered = false;
            sunCoveredPosition.enabled = false;
            sunShine.enabled = true;
            IsPlayingEndEffect = false;
            gameObject.GetComponent<PolygonCollider2D>().enabled = true;
            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            // Uncovering reloads both added speeds from config, undoing SetBossSpeedToZero.
            GetBossCatchCarSpeed();
        }
    }

    void StopBossCoroutine()
    {
        StopCoroutine("WaitAndPrint");
    }

    #region Winner
    /// <summary>
    /// isPlayerWinEffect makes the looping effect start once; isWinner makes the next FixedUpdate
    /// schedule Winner 0.5 seconds later.
    /// </summary>
    public void SetBossWinStatus(bool isWin)
    {
        if (isWin)
        {
            if (!isPlayerWinEffect)
            {
                IsLoopBossWinEffect(true);
                PlayBossWinEffect();
                isPlayerWinEffect = true;
                IsPlayingEndEffect = true;
            }
            isWin = false;
            isWinner = true;
        }
    }

    void BossWinnedStatus()
    {
        if (isWinner)
        {
            isWinner = false;
            IsPlayingEndEffect = true;
            Invoke("Winner", 0.5f);
        }
    }

    

    /// <summary>
    /// Ends the run: willOver is cleared, gameOver set, the state flags reset, and CancelInvoke
    /// drops any other pending Invoke on this behaviour.
    /// </summary>
    void Winner()
    {
        IsLoopBossWinEffect(false);
        isPlayerWinEffect = false;
        IsPlayingEndEffect = false;
        TempValue.GetInstance().willOver = false;
        TempValue.GetInstance().gameOver = true;
        SetStatusFalse();
        CancelInvoke();
    }
    #endregion

    #region CleanData

    public void SetStatusFalse()
    {
        isTrack = false;
        isRace = false;
        isWinner = false;
        isNothing = false;
    }

    public void SetDefaultBossStatus()
    {
        animator.SetBool("Win", false);
    }

    public void CleanBossData()
    {
        SetStatusFalse();
        BossConfig.GetInstant().SetBossSpeedZero();
        BossConfig.GetInstant().ReturnBossNormalSpeed();
    }


    #endregion

    #region TriggerEnter
    /// <summary>
    /// Enables or disables the collider according to isEnable; disabling also stops the body.
    /// </summary>
    public void SetPolygonCollider2DFalse(bool isEnable)
    {
        polygon2d.enabled = isEnable;
        if (isEnable)
        {
            myRigid2D.sleepMode = RigidbodySleepMode2D.StartAwake;
        }
        else
        {
            myRigid2D.velocity = new Vector2(0.0f, 0.0f);
            myRigid2D.sleepMode = RigidbodySleepMode2D.StartAsleep;
        }
    }
    
    void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject obj = coll.gameObject;
        if (obj.CompareTag("MidStopBoss"))
        {
            // Disabling the marker's edge collider keeps this from firing again; IsBossInMidSence
            // then makes SetBossWarning return early.
            obj.GetComponent<EdgeCollider2D>().enabled = false;
            TempValue.GetInstance().IsBossInMidSence = true;

            // A run that already has willOver set in the mid scene leaves the boss moving.
            if (CarConfig.GetInstance().isMidScene)
            {
                if (TempValue.GetInstance().willOver)
                    return;
            }
            StopBossInMidScene();
        }
        
    }
    #endregion

    /// <summary>
    /// Runs the boss right at 10 units per second; PlayAnim then, after 2 seconds, resets boss and
    /// game flags, plays the menu music, loads the GameOver scene and destroys this object.
    /// </summary>
    public void PlayBossWinAnim()
    {
        animator.SetBool("Win", true);
        myRigid2D.velocity = Vector2.right * 10.0f;
        if (!isLoopEffect)
        {
            IsLoopBossWinEffect(true);
            PlayBossWinEffect();
            isLoopEffect = true;
            IsPlayingEndEffect = true;
        }
        StartCoroutine("PlayAnim");
    }
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(2.0f);
        isLoopEffect = false;
        IsPlayingEndEffect = false;
        IsLoopBossWinEffect(false);
        AudioMngr.GetInstance().PlayMusic("menu");
        animator.SetBool("Win", false);
        CleanBossData();
        TempValue.GetInstance().willOver = false;
        TempValue.GetInstance().gameOver = false;
        TempValue.GetInstance().PlayBossCrazyAnimAfterGameOver = false;
        ChangeScene.GetInstance().Next("GameOver");
        DestroySelf();
    }

    void IsLoopBossWinEffect(bool isLoop)
    {
         AudioMngr.GetInstance().bossEffect.loop = isLoop ;
    }

    void PlayBossWinEffect()
    {

    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    #region IAP Set Speed
    void GetBossCatchCarSpeed()
    {
        bossNormalAddSpeed = ClientConstantConfigParseXML.GetValueById("bossNormalAddSpeed");
        bossRaceAddSpeed = ClientConstantConfigParseXML.GetValueById("bossRaceAddSpeed");
    }

    void SetBossSpeedToZero()
    {
        bossNormalAddSpeed = 0;
        bossRaceAddSpeed = 0;
    }

    /// <summary>
    /// While covered normalSpeed is 0, so the saved tempBossVelocity is returned to report the
    /// speed the boss will resume.
    /// </summary>
    public float GetCurrentBossSpeed()
    {
        float temp = 0;
        if (UserInfos.GetInstance().isBossCovered)
        {
            temp = BossConfig.GetInstant().tempBossVelocity;
        }
        else
        {
            temp = BossConfig.GetInstant().normalSpeed;
        }
        return temp;
    }

    /// <summary>
    /// Saves normalSpeed only when not already covered, so a repeat call keeps the real speed
    /// instead of 0. Its timer is started from an IEnumerator rather than by name, so
    /// StopBossCoroutine doesn't stop it, and it leaves the sprites untouched.
    /// </summary>
    public void SetBossCoveredStatusWhenPlayerBuyLife(bool isCover)
    {
        if (isCover)
        {
            animator.SetBool("Hited", true);
            if (!UserInfos.GetInstance().isBossCovered)
            {
                BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            }
            UserInfos.GetInstance().isBossCovered = true;
            IsPlayingEndEffect = true;
            BossConfig.GetInstant().normalSpeed = 0;
            SetBossSpeedToZero();
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            myRigid2D.velocity = Vector2.zero;

			StartCoroutine(WaitAMemont(stopBosstime));
        }
    }

	IEnumerator WaitAMemont(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		CancelBossCovered(true);
	}

	void CancelBossCovered(bool isCancel)
	{
		if (isCancel)
		{
			animator.SetBool("Hited", false);
			UserInfos.GetInstance().isBossCovered = false;
			IsPlayingEndEffect = false;
			gameObject.GetComponent<PolygonCollider2D>().enabled = true;
			BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
			GetBossCatchCarSpeed();
			// Restarts tracking, which moves the boss to changePosition unless isBuyLife is still
			// set.
			SetBossTrackCarStatus(true);
		}
	}

    /// <summary>
    /// Unlike the covered paths, nothing here saves normalSpeed to tempBossVelocity or schedules a
    /// restore.
    /// </summary>
    public void StopBossInMidScene()
    {
        animator.SetBool("Hited", true);
        BossConfig.GetInstant().normalSpeed = 0;
        SetBossSpeedToZero();
        gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        myRigid2D.velocity = Vector2.zero;
    }
    #endregion
}
