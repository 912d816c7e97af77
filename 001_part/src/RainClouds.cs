/*
 * Drives a chasing boss along the x axis. Each physics step, unless the game is paused, it
 * publishes the boss's x to BossConfig and then runs, in order, the parked, tracking, racing and
 * win checks, followed by the warning level. Tracking sets the boss's rightward speed; once the
 * boss is close enough behind the camera it also starts racing, and racing ends the run when the
 * boss gets far enough ahead of the car. A hit ("covered") saves normalSpeed into
 * tempBossVelocity, zeroes the speed and the collider, and a coroutine restores both after
 * stopBosstime. All coordination goes through the TempValue, UserInfos, CarConfig and BossConfig
 * singletons.
 */
using UnityEngine;
using System.Collections;

public class RainClouds : MonoBehaviour
{
    /// <summary>
    /// Scratch vector: the rigidbody velocity is read into it, only x is replaced, and it is
    /// written back, so vertical speed is kept.
    /// </summary>
    private Vector2 tempVec2;
    /// <summary>
    /// The four status flags below are polled by FixedUpdate, and SetStatusFalse clears them
    /// together.
    /// </summary>
    private bool isTrack = false;
    private bool isRace = false;
    private bool isWinner = false;
    private bool isNothing = false;

    public bool isLighting = false;
    public Transform lightingPosition;

    private int stayTime;

    private Animator animator;
    private bool isShoot = false;
    private int shootTime = 2;
    private float bossNormalAddSpeed;
    private float bossRaceAddSpeed;
    private float gameOverDis;
    /// <summary>
    /// The default is replaced in Start by the configured value; it is how long a cover hit freezes
    /// the boss.
    /// </summary>
    private float stopBosstime = 5.0f;
    private bool isMisic = false;

    private float diss;
    /// <summary>
    /// While true, PlayBossAccelerationAnimator keeps PursueTime at zero, so the "Change" animation
    /// cannot fire during hit or win effects.
    /// </summary>
    private bool IsPlayingEndEffect = false;
    private int showBossFlagTimes = 0;
    private float carVelocity = 0.0f;
    private float maxVelocity = 0.0f;
    private float minVelocity = 0.0f;

    private int disFlag;

    private bool isBossFlag = false;
    private int popBossFlagDis = 13;
    private int stopBossFlagDis = 12;

    public SpriteRenderer rainCoveredPosition;

    private Transform myTransform;
    private Transform cameraTransform;

    /// <summary>
    /// Seconds spent racing close to the car; reaching 10 triggers the "Change" animation.
    /// </summary>
    private float PursueTime;

    private bool isPlayerWinEffect = false;
    private Rigidbody2D myRigid2D;

    private bool isLoopEffect = false;
    private BoxCollider2D box2d;
    /// <summary>
    /// Camera x minus boss x, so it is positive while the boss is behind; for example, camera 50
    /// and boss 38 give 12.
    /// </summary>
    private float disBossWarning;

    private void Awake()
    {
        // Init runs before the transform and collider are cached, because it only needs the
        // GetCommponent component.
        Init();
        myTransform = transform;
        box2d = GetComponent<BoxCollider2D>();
    }

    void Init()
    {
        // Expects a GetCommponent on the same object, whose entry 0 supplies the lightning anchor
        // and whose entry 1 supplies the rain-cover renderer.
        GetCommponent commpn = GetComponent<GetCommponent>();
        lightingPosition = commpn.defaultGameObject[0].transform;
        rainCoveredPosition = commpn.GetDefaultGB<SpriteRenderer>(1);
    }
    void Start()
    {
        myRigid2D = gameObject.GetComponent<Rigidbody2D>();
        myRigid2D.velocity = Vector2.zero;

        animator = gameObject.GetComponent<Animator>();

        bossNormalAddSpeed = ClientConstantConfigParseXML.GetValueById("bossNormalAddSpeed");
        bossRaceAddSpeed = ClientConstantConfigParseXML.GetValueById("bossRaceAddSpeed");
        // Stored negated: a configured 3 becomes -3, so CheckIsGameOver fires once the car's x
        // minus the boss's x drops below -3, meaning the boss is more than 3 units ahead.
        gameOverDis = -(ClientConstantConfigParseXML.GetValueById("gameOverDistance"));

        stopBosstime = ClientConstantConfigParseXML.GetValueById("stopBossTime");

        // The camera's x stands in for the car's position in every distance check except the
        // game-over one.
        cameraTransform = Camera.main.transform;

        PursueTime = 0;
    }

    void FixedUpdate()
    {
        // While paused, none of the status checks run, so no velocity or flag is changed during
        // that step.
        if(TempValue.GetInstance().isGamePause)
        {
            return;
        }
        BossConfig.GetInstant().bossCurrentDistance = myTransform.position.x;
        // The parked check pins x before the tracking and racing checks set velocity, and the
        // warning is computed last from the resulting position.
        SetBossNothingStatus();
        BossTrackingCar();
        BossRacingCarStatus();
        BossWinnedStatus();
        SetBossWarning();
    }

    void SetBossCatchCarMusicEffect()
    {
        diss = (int)Vector3.Distance(myTransform.position, cameraTransform.position);
        if (diss == 6 && !isMisic)
        {
            isMisic = true;

        }
        else if (diss != 6)
        {
            isMisic=false;
        }
    }

    void BossShootLighting()
    {
        if (isLighting)
        {
            stayTime = (int)Time.time;
            if (stayTime % shootTime == 0 && !isShoot)
            {
                GameObject lighting = ItemPool.GetInstance().GetItem("RainLighting");
                lighting.transform.position = new Vector3(
                                    Random.Range(transform.position.x - 0.9f, transform.position.x + 1.5f),
                                    lightingPosition.position.y,
                                    10f
                                    );
                lighting.transform.rotation =
                    Quaternion.Euler(
                            new Vector3(
                                    0,
                                    0,
                                    Random.Range(-30, 30)
                                )
                            );
                isShoot = true;
            }
            else if (stayTime % shootTime != 0)
                isShoot = false;
        }
    }

    void SetBossWarning()
    {
        if (TempValue.GetInstance().IsBossInMidSence || 
        UserInfos.GetInstance().isBossFlagDropCliff
        ||TempValue.GetInstance().willOver)
            return;

        // Warning bands come from this distance and are skipped entirely during the mid-scene
        // stop, a flag-cliff drop or a pending game over.
        disBossWarning = cameraTransform.position.x - myTransform.position.x;

        carVelocity = CarConfig.GetInstance().carCurrentVelocity;

        // Picks the base speed: a recorded pre-death velocity wins; otherwise a flower hit that
        // stopped the car uses tempCarVelocity, a stone hit uses the speed from before the hit,
        // and anything else uses the current velocity.
        if (UserInfos.GetInstance().carBeforeDeadVelocity == 0)
        {
            if (carVelocity == 0 && TempValue.GetInstance().isHitFlower)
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


        // With base 5 the band limits are 20 and 10: distance 25 gives 10, 15 gives 1, 9 gives 2
        // and 7 gives 3. If the base is 3.9 or less, minVelocity is at most 7.8, so band 2 can
        // never occur.
        if (!CarConfig.GetInstance().isFlying && !UserInfos.GetInstance().isBossCovered)
        {
            if (disBossWarning > maxVelocity)
            {
                TempValue.GetInstance().bossWarningShow = 10;
                showBossFlagTimes = 0;
            }
            else if (disBossWarning <= maxVelocity && disBossWarning >= minVelocity)
            {
                TempValue.GetInstance().bossWarningShow = 1;
                showBossFlagTimes = 0;
            }
            else if (disBossWarning < minVelocity && disBossWarning >= 7.8f)
            {
                TempValue.GetInstance().bossWarningShow = 2;
                // Counts consecutive steps in band 2, so bossComingFlag is raised only on the
                // first step of each run; any other band resets the count.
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
            // While the car is flying or the boss is covered, the warning is forced to 3 and the
            // coming flag is cleared.
            showBossFlagTimes = 0;
            TempValue.GetInstance().bossComingFlag = false;
            TempValue.GetInstance().bossWarningShow = 3;
        }

    }
    void SetBossFlag()
    {
        disFlag = (int)(cameraTransform.position.x - myTransform.position.x);
        if (disFlag <= popBossFlagDis && !isBossFlag)
        {  
            if (TempValue.GetInstance().bossComingFlag || disFlag <= stopBossFlagDis || TempValue.GetInstance().cameraFollowBoss)
            {
                return;
            }

            TempValue.GetInstance().bossComingFlag = true;
            isBossFlag = true;
        }
        else if (isBossFlag)
            isBossFlag = false;
    }

    /// <summary>
    /// True re-seats the boss at y 3.9 and the configured depth and starts tracking. False only
    /// sets isNothing, leaving isTrack unchanged, so the parked check and tracking can both run.
    /// </summary>
    public void SetBossTrackCarStatus(bool isTracking)
    {
        if (isTracking)
        {
            Vector3 temPos = myTransform.position;
            if (CarConfig.GetInstance().isBuyLife)
            {
                // Consumes the buy-life flag so it applies to only one re-seat.
                CarConfig.GetInstance().isBuyLife = false;
            }
            else
            {
            }
            temPos.y = 3.9f;
            temPos.z =BossConfig.GetInstant().bossDepth;
            myTransform.position = temPos;
            isTrack = true;
            PursueTime = 0;
        }
        else
        {
            isNothing = true;
        }
    }
    void BossTrackingCar()
    {
        if (isTrack)
        {
            float temDis = cameraTransform.position.x - myTransform.position.x;
            // When the boss is within minRacingWithCar behind the camera, racing velocity is
            // applied and the acceleration timer advances; because isTrack stays set, this branch
            // runs on every step while the boss stays close.
            if (temDis < BossConfig.GetInstant().minRacingWithCar)
            {
                SetBossRacingCarStatus(true);
                PlayBossAccelerationAnimator();
            }
            else
            {
                
                tempVec2 = gameObject.rigidbody2D.velocity;
                // Because bossRaceAddSpeed appears on both sides, this clamps normalSpeed to
                // maxBossSpeed: normal 6, max 5 and add 1 give 7, which is capped to 6.
                tempVec2.x = BossConfig.GetInstant().normalSpeed + bossRaceAddSpeed;
                if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
                {
                    tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
                }
                // Falling back out of range resets the acceleration timer, so the 10 seconds must
                // be continuous.
                PursueTime = 0;
                gameObject.rigidbody2D.velocity = tempVec2;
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

        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this sums real physics
        // time.
        PursueTime+=Time.deltaTime;

        if (PursueTime >= 10)
        {
            animator.SetBool("Change", true);
            PursueTime = 0;
            // Started by name so that BossRacingCarStatus can stop it with
            // StopCoroutine("StopChangeAnim").
            StartCoroutine("StopChangeAnim");
        }
        
    }

    IEnumerator StopChangeAnim()
    {
        yield return new WaitForSeconds(1.0f);
        animator.SetBool("Change", false);
        PursueTime = 0;
    }

    void SetBossRacingCarStatus(bool isRacing)
    {
        if (isRacing)
        {
            tempVec2 = gameObject.rigidbody2D.velocity;
            // While covered, normalSpeed and both add speeds are zero, so this yields an x
            // velocity of 0.
            tempVec2.x = BossConfig.GetInstant().normalSpeed + bossNormalAddSpeed;
            if (tempVec2.x >= BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed)
            {
                tempVec2.x = BossConfig.GetInstant().maxBossSpeed + bossRaceAddSpeed;
            }
            gameObject.rigidbody2D.velocity = tempVec2;
            isRace = true;
        }
    }
    void BossRacingCarStatus()
    {
        if (isRace)
        {
            // Checked on every step while racing; setting willOver also stops SetBossWarning and
            // suppresses the mid-scene stop trigger.
            if (CheckIsGameOver())
            {
                TempValue.GetInstance().willOver = true;
                animator.SetBool("Change", false);
                // Cancels a pending "Change" reset so it cannot fire after the Win animation
                // starts.
                StopCoroutine("StopChangeAnim");
                animator.SetBool("Win", true);
            }
            else
            {
            }
        }
    }

    bool CheckIsGameOver()
    {
        // Looks the player up by tag on every call; with no player it logs and reports no game
        // over, and the mid-scene case also never ends the game.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            if(CarConfig.GetInstance().isMidScene)
            {
                return false;
            }
            return ((player.transform.position.x - myTransform.position.x) < gameOverDis);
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
            // Pins x to changePosition and forces z to 0, unlike tracking, which uses bossDepth.
            myTransform.position = new Vector3(BossConfig.GetInstant().changePosition, myTransform.position.y, 0);
        }
    }


    public void SetBossCoveredStatus(bool isCover)
    {
        if (isCover)
        {
            // Undoing a current cover first restores normalSpeed from tempBossVelocity and stops
            // the pending timer. Without this, a second hit would save the zeroed speed as
            // tempBossVelocity and the boss would never regain it.
            ReSetBossCovered();
            animator.SetBool("Hited", true);


            UserInfos.GetInstance().isBossCovered = true;
            rainCoveredPosition.enabled = true;
            IsPlayingEndEffect = true;

            BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            BossConfig.GetInstant().normalSpeed = 0;

            SetBossSpeedToZero();
            // The collider is off for the whole cover, so no further hits or triggers register
            // until it is re-enabled.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            CarConfig.GetInstance().stopBossTimes++;

            // Started by name so StopBossCoroutine can cancel it when a new hit arrives.
            StartCoroutine("WaitAndPrint");
        }
    }

    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(stopBosstime);

        CancelBossCoveredStatus(true);
    }

    public void ReSetBossCovered()
    {
        if (UserInfos.GetInstance().isBossCovered)
        {

            animator.SetBool("Hited", false);


            UserInfos.GetInstance().isBossCovered = false;
            rainCoveredPosition.enabled = false;

            // Leaves the collider disabled and IsPlayingEndEffect set, because
            // SetBossCoveredStatus re-applies the cover right after.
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
            IsPlayingEndEffect = false;
            rainCoveredPosition.enabled = false;
            // The collider comes back and the add speeds are reloaded from config, since
            // SetBossSpeedToZero had cleared them.
            gameObject.GetComponent<BoxCollider2D>().enabled = true;

            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            GetBossCatchCarSpeed();
        }
    }

    void StopBossCoroutine()
    {
        StopCoroutine("WaitAndPrint");
    }

    /// <summary>
    /// Sets isWinner so that the next BossWinnedStatus schedules Winner; the effect guard keeps the
    /// effect from starting twice.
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
            if (!isPlayerWinEffect)
            {
                IsLoopBossWinEffect(true);
                PlayBossWinEffect();
                isPlayerWinEffect = true;
                IsPlayingEndEffect = true;
            }


            // Cleared before scheduling, so each call schedules Winner only once.
            isWinner = false;
            Invoke("Winner", 0.5f);

        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject triggerGameObj = coll.gameObject;
        if (triggerGameObj.CompareTag("MidStopBoss"))
        {
            // Disabling the trigger's edge collider makes this fire once per trigger object; the
            // flag it sets also halts SetBossWarning.
            triggerGameObj.GetComponent<EdgeCollider2D>().enabled=false;
            TempValue.GetInstance().IsBossInMidSence = true;
            // Once a game over is pending in the mid scene, the boss keeps moving so the ending
            // can play.
            if(CarConfig.GetInstance().isMidScene && TempValue.GetInstance().willOver)
            {
                return;
            }
            StopBossInMidScene();

        }
    }

    void Winner()
    {
        IsLoopBossWinEffect(false);
        isPlayerWinEffect = false;
        IsPlayingEndEffect = false;
        TempValue.GetInstance().willOver = false;
        TempValue.GetInstance().gameOver = true;
        SetStatusFalse();
        // Also cancels every other pending Invoke on this component.
        CancelInvoke();
    }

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

    /// <summary>
    /// A true argument enables the collider and sets the rigidbody to start awake; false stops the
    /// boss and sets it to start asleep.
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
        // Launches the boss right at 10 units per second; PlayAnim then ends the run after 2
        // seconds.
        rigidbody2D.velocity = Vector2.right * 10;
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
         IsLoopBossWinEffect(false);
         IsPlayingEndEffect = false;
         // Resets the boss data and game-over flags before loading GameOver, then destroys this
         // object.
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
        // Only toggles looping on the shared boss effect audio source.
        AudioMngr.GetInstance().bossEffect.loop = isLoop;
    }

    void PlayBossWinEffect()
    {

    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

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
    /// While covered, normalSpeed is 0, so the saved pre-hit speed is reported instead.
    /// </summary>
    public float GetCurrentBossSpeed()
    {
        float temVelocity = 0;

        if (UserInfos.GetInstance().isBossCovered)
        {
            temVelocity = BossConfig.GetInstant().tempBossVelocity;
        }
        else
        {
            temVelocity = BossConfig.GetInstant().normalSpeed;
        }

        return temVelocity;
    }
    public void SetBossCoveredStatusWhenPlayerBuyLife(bool isCover)
    {
        if (isCover)
        {
            animator.SetBool("Hited", true);


            // Saves the speed only when not already covered, so a zeroed normalSpeed is never
            // stored.
            if (!UserInfos.GetInstance().isBossCovered)
            {
                BossConfig.GetInstant().tempBossVelocity = BossConfig.GetInstant().normalSpeed;
            }
            UserInfos.GetInstance().isBossCovered = true;
            BossConfig.GetInstant().normalSpeed = 0;

            SetBossSpeedToZero();
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            myRigid2D.velocity = Vector2.zero;

            // Started from an IEnumerator rather than by name, so the name-based StopCoroutine
            // calls in this class do not cancel it; unlike the regular hit, it does not show the
            // rain cover or set IsPlayingEndEffect.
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

            gameObject.GetComponent<BoxCollider2D>().enabled = true;

            BossConfig.GetInstant().normalSpeed = BossConfig.GetInstant().tempBossVelocity;
            GetBossCatchCarSpeed();

            // Clears racing and parking before re-seating, so the boss resumes in the tracking
            // state only.
            SetStatusFalse();
            SetBossTrackCarStatus(true);
        }
    }

    /// <summary>
    /// Freezes the boss with the hit animation; this method schedules no restore and does not save
    /// tempBossVelocity.
    /// </summary>
    public void StopBossInMidScene()
    {
        animator.SetBool("Hited", true);
        BossConfig.GetInstant().normalSpeed = 0;

        SetBossSpeedToZero();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        myRigid2D.velocity = Vector2.zero;

    }
}
