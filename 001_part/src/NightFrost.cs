/*
 * Drives a boss that chases the player's car along the x axis, reading and writing shared game
 * state held in the TempValue, BossConfig, CarConfig and UserInfos singletons. Unless the game is
 * paused, each physics step publishes the boss's x position and then runs the mode handlers in a
 * fixed order: pin position, track, race and check for game over, finish a win, and update the
 * warning level. Other code switches modes through the public Set methods, which raise private
 * flags that the next FixedUpdate acts on. Covering the boss stops it for stopBosstime seconds
 * through a coroutine, after which its speed is restored.
 */
using System.Collections;
using UnityEngine;

public class NightFrost : MonoBehaviour
{
    Vector2 tempVec2;
    Animator animator;
    /// <summary>
    /// Loaded from config in Start, zeroed by SetBossSpeedToZero while covered, and reloaded by
    /// GetBossCatchCarSpeed when the cover ends.
    /// </summary>
    private float bossNormalAddSpeed;//当boss和大树相撞后产生的速度
    private float bossRaceAddSpeed;//追赶角色时产生加速度
    /// <summary>
    /// Holds the negated config value: a config value of 3 is stored as -3, so CheckIsGameOver
    /// fires once the boss is more than 3 units ahead of the player.
    /// </summary>
    private float gameOverDis;
    private bool isTrack = false;//追踪是否开启 
    private bool isRace = false;//追赶汽车是否开启
    private bool isWinner = false;//胜利是否开启
    private bool isNothing = false;//boss什么事情也没有干
    private BoxCollider2D box2d;
    /// <summary>
    /// The default is overwritten in Start by the config value, and this length is used by both
    /// cover pauses.
    /// </summary>
    private float stopBosstime = 5.0f;//找个变量存放boss暂停的时间
    private float diss;
    private float disBossWarning;
    private bool isMisic = false;//播放音乐的锁
    /// <summary>
    /// Counts consecutive steps spent at warning level 2; every other branch resets it, so
    /// bossComingFlag is raised only on the first step of each entry into level 2.
    /// </summary>
    private int showBossFlagTimes = 0;
    private int disFlag;
    private float carVelocity = 0f;
    private float maxVelocity = 0f;
    private float minVelocity = 0f;
    private bool isBossFlag = false;
    /// <summary>
    /// SetBossFlag compares these with an int-truncated distance, so a distance of 13 raises the
    /// flag while 12 or less does not.
    /// </summary>
    private int popBossFlagDis = 13;
    private int stopBossFlagDis = 12;

    private Transform myTransform;
    private Transform cameraTransform;

    /// <summary>
    /// Guards against starting the win effect more than once per win; Winner clears it.
    /// </summary>
    private bool isPlayerWinEffect = false; //boos胜利的音效
    
    
    private bool isLoopEffect = false;



    private Rigidbody2D myRigid2D;

    #region Awake Start Update Func

    /// <summary>
    /// Caches the transform and collider before Start, because SetBoxCollider2DFalse relies on
    /// box2d.
    /// </summary>
    void Awake()
    {
        Init();
        myTransform = transform;
        box2d = GetComponent<BoxCollider2D>();
    }

    private void Init()
    {
        GetCommponent gc = GetComponent<GetCommponent>();
    }

	// Use this for initialization
	void Start ()
    {
        myRigid2D = gameObject.GetComponent<Rigidbody2D>();
        // The boss stays still until SetBossTrackCarStatus(true) starts tracking.
        myRigid2D.velocity = Vector2.zero;
        animator = gameObject.GetComponent<Animator>();
        bossNormalAddSpeed = ClientConstantConfigParseXML.GetValueById("bossNormalAddSpeed");
        bossRaceAddSpeed = ClientConstantConfigParseXML.GetValueById("bossRaceAddSpeed");
        gameOverDis = -ClientConstantConfigParseXML.GetValueById("gameOverDistance");
        stopBosstime = ClientConstantConfigParseXML.GetValueById("stopBossTime");
        cameraTransform = Camera.main.transform;
	}
	

	void FixedUpdate ()
    {
        if (TempValue.GetInstance().isGamePause)
        {
            return;
        }
        else
        {
            // Published before the handlers run, so the value others read reflects this step's
            // position.
            BossConfig.GetInstant().bossCurrentDistance = myTransform.position.x;
            SetBossNothingStatus();
            BossTrackingCar();
            BossRacingCarStatus();
            BossWinnedStatus();
            SetBossWarning();
        }
    }
    #endregion

    private void SetBossCatchCarMusicEffect()
    {
        // The distance is truncated to int, so the comparison with 6 matches any distance from 6
        // up to just under 7. isMisic stays true inside that band and clears outside it.
        diss = (int)Vector3.Distance(myTransform.position, cameraTransform.position);
        if (diss == 6f && isMisic == false)
        {
            isMisic = true;
        }
        else if (diss != 6f)
        {
            isMisic = false;
        }
    }

    private void SetBossWarning()
    {
        // The warning is skipped while the boss is in the middle scene, the flag has dropped off
        // the cliff, or a game over is pending; bossWarningShow keeps its last value meanwhile.
        if (TempValue.GetInstance().IsBossInMidSence
            || UserInfos.GetInstance().isBossFlagDropCliff
            || TempValue.GetInstance().willOver)
        {
            return;
        }
        else
        {
            // Positive while the boss is behind the camera, and larger the further behind it is.
            disBossWarning = cameraTransform.position.x - myTransform.position.x;
            carVelocity = CarConfig.GetInstance().carCurrentVelocity;
            // Picks a car velocity as the basis for the warning thresholds. The speed before death
            // wins if it is nonzero; then the pre-hit speed after a flower hit that stopped the
            // car; then the pre-hit speed after a stone hit; otherwise the current velocity. The
            // thresholds are 4 times and 2 times the basis.
            if (UserInfos.GetInstance().carBeforeDeadVelocity == 0f)
            {
                if (carVelocity == 0f && TempValue.GetInstance().isHitFlower)
                {
                    maxVelocity = TempValue.GetInstance().tempCarVelocity * 4f;
                    minVelocity = TempValue.GetInstance().tempCarVelocity * 2f;
                }
                else if (TempValue.GetInstance().isHitStone)
                {
                    maxVelocity = TempValue.GetInstance().beforeHitStoneVelocity * 4f;
                    minVelocity = TempValue.GetInstance().beforeHitStoneVelocity * 2f;
                }
                else
                {
                    maxVelocity = carVelocity * 4f;
                    minVelocity = carVelocity * 2f;
                }
            }
            else
            {
                maxVelocity = UserInfos.GetInstance().carBeforeDeadVelocity * 4f;
                minVelocity = UserInfos.GetInstance().carBeforeDeadVelocity * 2f;
            }

            if (!CarConfig.GetInstance().isFlying 
                && !UserInfos.GetInstance().isBossCovered)
            {
                // Example with a basis of 5 (max 20, min 10): a distance of 25 gives level 10, 15
                // gives level 1, 8 gives level 2, and 5 gives level 3. With a basis of 3 (min 6),
                // no distance can reach level 2: a distance of 7 gives level 1, and 5 gives level
                // 3.
                if (disBossWarning > maxVelocity)
                {
                    TempValue.GetInstance().bossWarningShow = 10;
                    showBossFlagTimes = 0;
                }
                else if (disBossWarning <= maxVelocity
                        && disBossWarning >= minVelocity)
                {
                    TempValue.GetInstance().bossWarningShow = 1;
                    showBossFlagTimes = 0;
                }
                else if (disBossWarning < minVelocity
                        && disBossWarning >= 7.8f)
                {
                    TempValue.GetInstance().bossWarningShow = 2;
                    showBossFlagTimes++;
                    if (showBossFlagTimes == 1)
                    {
                        TempValue.GetInstance().bossComingFlag = true;
                    }
                    
                }
                else if (disBossWarning < 7.8f)
                {
                    showBossFlagTimes = 0;
                    TempValue.GetInstance().bossWarningShow = 3;
                }
            }
            else
            {
                // While the car is flying or the boss is covered, the warning is forced to level 3
                // and the coming flag is cleared.
                showBossFlagTimes = 0;
                TempValue.GetInstance().bossComingFlag = false;
                TempValue.GetInstance().bossWarningShow = 3;
            }
        }
       
    }

    private void SetBossFlag()
    {
        // Truncated to int, as in the warning, but measured as camera x minus boss x.
        disFlag = (int)(cameraTransform.position.x - myTransform.position.x);
        if (disFlag <= popBossFlagDis
            && isBossFlag == false)
        {
            if (TempValue.GetInstance().bossComingFlag
                || disFlag <= stopBossFlagDis
                || TempValue.GetInstance().cameraFollowBoss)
            {
                return;
            }
            else
            {
                TempValue.GetInstance().bossComingFlag = true; //显示一个boss即将到来的标志
                isBossFlag = true;
            }
        }
        else if (isBossFlag == true)
        {
            // Re-arms the flag once the distance leaves the window.
            isBossFlag = false;
        }
    }

    /// <summary>
    /// 追车的判断标志
    /// </summary>
    public void SetBossTrackCarStatus(bool isTracking)
    {
        // Passing true snaps the boss to a fixed height and the configured depth, and starts
        // tracking. Passing false sets isNothing, which makes SetBossNothingStatus pin the boss's
        // x on every step. Either way, a pending isBuyLife is consumed.
        if (isTracking)
        {
            Vector3 tempPos = myTransform.position;
            if (CarConfig.GetInstance().isBuyLife)
            {
                CarConfig.GetInstance().isBuyLife = false;
            }
            else
            {
            }
            tempPos.y = 1.405967f;
            tempPos.z = BossConfig.GetInstant().bossDepth;
            myTransform.position = tempPos;
            isTrack = true;
        }
        else
        {
            isNothing = true;
        }
    }

    /// <summary>
    /// 追赶汽车
    /// </summary>
    private void BossTrackingCar()
    {
        if (isTrack)
        {
            float distance = cameraTransform.position.x - myTransform.position.x;
            
            // Once the boss is closer than minRacingWithCar, racing starts. Tracking stays on, so
            // each later step that is still this close calls SetBossRacingCarStatus again.
            if (distance < BossConfig.GetInstant().minRacingWithCar)
            {
                
                SetBossRacingCarStatus(true);
                
            }
            else
            {
                tempVec2 = gameObject.rigidbody2D.velocity;
                // Gives min(normalSpeed, maxBossSpeed) + bossRaceAddSpeed. For example, normal 8,
                // max 6 and add 2 give 10, which is capped to 8. The y velocity is kept.
                tempVec2.x = BossConfig.GetInstant().normalSpeed + bossRaceAddSpeed;
                if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
                {
                    tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
                }
                gameObject.rigidbody2D.velocity = tempVec2;
            }
        }
    }

    /// <summary>
    /// 开启一个判断追赶状态的开关
    /// </summary>
    private void SetBossRacingCarStatus(bool isRacing)
    {
        if (isRacing)
        {
            tempVec2 = gameObject.rigidbody2D.velocity;
            // Adds the normal bonus but caps against max + race bonus. For example, normal 5,
            // normal bonus 1, max 6 and race bonus 2 give 6, which stays under the cap of 8.
            tempVec2.x = BossConfig.GetInstant().normalSpeed + bossNormalAddSpeed;
            if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
            {
                tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
            }
            isRace = true;
            gameObject.rigidbody2D.velocity = tempVec2;
        }
    }

    private void BossRacingCarStatus()
    {
        if (isRace)
        {
            // Runs every step while racing, so willOver and the Win animation are set again on
            // each step that the condition holds.
            if (CheckIsGameOver())
            {
                TempValue.GetInstance().willOver = true;
                animator.SetBool("Win", true);
            }
            else
            {
            }
        }
    }

    private bool CheckIsGameOver()
    {
        // The player is looked up by tag on each call. A missing player is logged and counts as
        // not over, and the middle scene never counts as over.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            if (CarConfig.GetInstance().isMidScene)
            {
                return false;
            }
            else
            {
                return (player.transform.position.x - myTransform.position.x) < gameOverDis;
            }
        }
        else
        {
            GLogger.LogError("=============当前没有汽车==============");
            return false;
        }
    }

    public void SetBossNothingStatus()
    {
        if (isNothing)
        {
            // Forces z to 0, unlike tracking, which uses bossDepth.
            myTransform.position = new Vector3(BossConfig.GetInstant().changePosition, myTransform.position.y, 0);
        }
    }

    #region spirit被拦截
    /// <summary>
    /// 当小精灵在桥上被拦截
    /// </summary>
    public void SetBossCoveredStatus(bool isCover)
    {
        if (isCover)
        {
            // Undoes any cover already in progress first. Without this, tempBossVelocity would
            // save the 0 speed left by the earlier cover, and the earlier timer would still fire.
            ReSetBossCovered();
            animator.SetBool("Hited", true);
            UserInfos.GetInstance().isBossCovered = true;
            BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            BossConfig.GetInstant().normalSpeed = 0;
            SetBossSpeedToZero();
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            CarConfig.GetInstance().stopBossTimes++;
            // Started by name so that StopBossCoroutine can stop it by name.
            StartCoroutine("WaitAndPrint");
        }
    }

    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(stopBosstime);
        CancelBossCoveredStatus(true);
    }

    /// <summary>
    /// Acts only while covered. It restores speed and stops the timer, but leaves the collider and
    /// the bonus speeds to the caller.
    /// </summary>
    public void ReSetBossCovered()
    {
        if (UserInfos.GetInstance().isBossCovered)
        {
            animator.SetBool("Hited", false);
            UserInfos.GetInstance().isBossCovered = false;
            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            StopBossCoroutine();
        }
    }

    private void CancelBossCoveredStatus(bool isCancel)
    {
        if (isCancel)
        {
            animator.SetBool("Hited", false);
            UserInfos.GetInstance().isBossCovered = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            // Reloads the bonus speeds zeroed by SetBossSpeedToZero.
            GetBossCatchCarSpeed();
        }
    }

    private void StopBossCoroutine()
    {
        StopCoroutine("WaitAndPrint");
    }

    #endregion

    #region 赢得比赛
    public void SetBossWinStatus(bool isWin)
    {
        if (isWin)
        {
            // Starts the looping win effect once per win; isPlayerWinEffect blocks repeats until
            // Winner clears it.
            if (!isPlayerWinEffect)
            {
                IsLoopBossWinEffect(true);
                PlayBossWinEffect();
                isPlayerWinEffect = true;
            }
            isWin = false;
            isWinner = true;
        }
    }

    private void BossWinnedStatus()
    {
        if (isWinner)
        { 
            // Cleared at once so that only one delayed Winner call is queued per win.
            isWinner = false;
            Invoke("Winner", 0.5f);
        }
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject other = coll.gameObject;
        if (other.CompareTag("MidStopBoss"))
        {
            // Disabling the marker's collider keeps the trigger from firing again.
            // IsBossInMidSence also stops SetBossWarning from running.
            other.GetComponent<EdgeCollider2D>().enabled = false;
            TempValue.GetInstance().IsBossInMidSence = true;
            if (CarConfig.GetInstance().isMidScene
                && TempValue.GetInstance().willOver)
            {
                return;
            }
            StopBossInMidScene();
        }
    }

    /// <summary>
    /// Ends a win: moves the pending game over to gameOver, clears the mode flags, and cancels any
    /// Invoke still queued on this component.
    /// </summary>
    private void Winner()
    {
        IsLoopBossWinEffect(false);
        isPlayerWinEffect = false;
        TempValue.GetInstance().willOver = false;
        TempValue.GetInstance().gameOver = true;
        SetStatusFalse();
        CancelInvoke();
    }

    /// <summary>
    /// 设置一个状态，进入happy ending，或者new game的时候使用
    /// </summary>
    public void SetStatusFalse()
    {
        // Clears the four mode flags so the position, tracking, racing and winner handlers do
        // nothing; SetBossWarning still runs.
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

    /// <summary>
    /// Passing true enables the collider; passing false disables it and also zeroes the velocity.
    /// </summary>
    public void SetBoxCollider2DFalse(bool isEnable)
    {
        box2d.enabled = isEnable;
        if (isEnable)
        {
            rigidbody2D.sleepMode = RigidbodySleepMode2D.StartAwake;
        }
        else
        {
            rigidbody2D.velocity = new Vector2(0, 0);
            rigidbody2D.sleepMode = RigidbodySleepMode2D.StartAsleep;
        }
    }

    public void PlayBossWinAnim()
    {
        animator.SetBool("Win", true);
        // Pushes the boss right at 10 units per second while the animation plays.
        rigidbody2D.velocity = Vector2.right * 10.0f;
        if (!isLoopEffect)
        {
            IsLoopBossWinEffect(true);
            PlayBossWinEffect();
            isLoopEffect = true;
        }
        StartCoroutine("PlayAnim");
    }

    #region Boss Music Effect
    /// <summary>
    /// After 2 seconds, stops the loop, switches music, resets the boss and the game-over flags,
    /// loads the GameOver scene, and destroys the boss. CleanBossData runs before the scene change.
    /// </summary>
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(2.0f);
        isLoopEffect = false;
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

    private void IsLoopBossWinEffect(bool isLoop)
    {
        // Changes the loop setting on the shared boss effect source held by AudioMngr.
        AudioMngr.GetInstance().bossEffect.loop = isLoop;
    }

    private void PlayBossWinEffect()
    {
    }
    #endregion

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    private void GetBossCatchCarSpeed()
    {
        // Restores the bonus speeds from config after SetBossSpeedToZero.
        bossNormalAddSpeed = ClientConstantConfigParseXML.GetValueById("bossNormalAddSpeed");
        bossRaceAddSpeed = ClientConstantConfigParseXML.GetValueById("bossRaceAddSpeed");
    }

    private void SetBossSpeedToZero()
    {
        bossNormalAddSpeed = 0;
        bossRaceAddSpeed = 0;
    }

    /// <summary>
    /// While the boss is covered, normalSpeed is 0, so the speed saved before covering is reported
    /// instead.
    /// </summary>
    public float GetCurrentBossSpeed()
    {
        float currentBossSpeed = 0f;
        if (UserInfos.GetInstance().isBossCovered)
        {
            currentBossSpeed = BossConfig.GetInstant().tempBossVelocity;
        }
        else
        {
            currentBossSpeed = BossConfig.GetInstant().normalSpeed;
        }
        return currentBossSpeed;
    }

    #region Boss When Player Buy Life
    //当玩家有生命时候需要做的事
    public void SetBossCoveredStatusWhenPlayerBuyLife(bool isCover)
    {
        // Same as SetBossCoveredStatus, except that it also zeroes the rigidbody velocity
        // directly, leaves stopBossTimes unchanged, and runs WaitAMemont.
        if (isCover)
        {
            ReSetBossCovered();
            animator.SetBool("Hited", true);
            UserInfos.GetInstance().isBossCovered = true;
            BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            BossConfig.GetInstant().normalSpeed = 0;
            SetBossSpeedToZero();
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            myRigid2D.velocity = Vector2.zero;
            StartCoroutine(WaitAMemont(stopBosstime));
        }
    }

    IEnumerator WaitAMemont(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CancelBossCovered(true);
    }

    private void CancelBossCovered(bool isCancel)
    {
        if (isCancel)
        {
            animator.SetBool("Hited", false);
            UserInfos.GetInstance().isBossCovered = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            GetBossCatchCarSpeed();
            // After restoring speed, clears all modes and restarts tracking, which also snaps the
            // boss back to the tracking height.
            SetStatusFalse();
            SetBossTrackCarStatus(true);
        }
    }
    #endregion

    #region Boss When Player in MidScene
    /// <summary>
    /// Unlike covering, this neither saves normalSpeed into tempBossVelocity nor starts a timer, so
    /// the boss stays stopped until another call restores its speed.
    /// </summary>
    public void StopBossInMidScene()
    {
        animator.SetBool("Hited", true);
        BossConfig.GetInstant().normalSpeed = 0;
        SetBossSpeedToZero();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        myRigid2D.velocity = Vector2.zero;
    }
    #endregion
}
