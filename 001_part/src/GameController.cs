/*
 * Runs the car's death and revive cycle and the scrolling scenery during play. DeathCar hides the
 * live car, spawns a wreck prefab at the crash point and starts a timer that raises the game-over
 * flag. SpawnNewCarAndFly or AnotherLife then swap the wreck for a revive effect and, after
 * relifeEffectTime, bring the car back above that same point. Static fields and flags on
 * CarConfig, GameBuff and UserInfos carry state from one of these calls to the next, and timed
 * coroutines clear some of them. Update ends short slow-motion spells and keeps cliff tiles shown,
 * and a background type from 1 to 3 selects the scenery, road and music.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other components can use it from their Start methods; a second
    /// instance would overwrite it.
    /// </summary>
    public static GameController instance;

    CarControlor carController;
    CameraFollowCar cameraFollowCar;
    BtcAcc btcAcc;
    StopEatCornCollider stopEatCorn;//用来获取是否吸取了磁铁状态
    //收集火花时间轴
    AwardTimeLine awardTimeLine;
    ExtraProp extraProp;
    public static bool isAnotherPlayerDead = false;

    ScrollBg scrollBg;
    ScrollBg scrollBg2;
    ScrollMg scrollMg;
    ScrollMg scrollMg2;
    ScrollFg scrollFg;
    ScrollFg scrollFg2;

    Transform bgController;
    public bool isDead = false;

    Road road;
    GameObject deathCar;
    Vector3 deathCarPosition;

    /// <summary>
    /// Random.Range(int, int) excludes its upper bound, so the types drawn are 1, 2 or 3.
    /// </summary>
    int minRange = 1;
    int maxRange = 4;

    public static bool isAnotherLife = false;
    public static bool isOriginalCar = false;
    /// <summary>
    /// Holds the last wreck position; PlayDeathCarAnimation reuses it when there is no wreck, and
    /// it starts at the zero vector.
    /// </summary>
    Vector3 effectPosition = new Vector3();
    float flyTime = 0;

    //两种背景和地面显示方式
    public bool isChangeLandAndBackground = false;
    public int landAndBgType = 1;//1,2,3三种情况
    int count = 0;

    float timeCount = 0.4f;
    public bool isTimeCount = false;
    public bool isShakeCamera = false;

    /// <summary>
    /// Distance covered by each scenery switch; changeLandAndBackgroundTimes counts the multiples
    /// of it already handled.
    /// </summary>
    float changeLandAndBackgroundDis = 200;
    int changeLandAndBackgroundTimes = 0;
    private int currentBgAndLandType = 0;
    private int lastBgAndLandType = 0;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Each lookup needs an object with that tag in the scene; if one is missing, the
        // GetComponent call on it throws here.
        carController = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        cameraFollowCar = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollowCar>();
        stopEatCorn = carController.transform.FindChild("StopEatCornCollider").GetComponent<StopEatCornCollider>();
        awardTimeLine = GameObject.FindGameObjectWithTag("AwardTimeLine").GetComponent<AwardTimeLine>();
        btcAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        btcAcc.SetIcon();
        extraProp = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
        LoadBgScript();
        road = GameObject.FindGameObjectWithTag("NewLand").GetComponent<Road>();
    }

    /// <summary>
    /// 死亡小车，播放动画，视角给到old小车
    /// </summary>
    public void DeathCar()
    {
        CarConfig.GetInstance().isDeath = true;
        CarConfig.GetInstance().carDeathTimes++;
        carController.carHitMidMonster.enabled = false;
        carController.CloseProtectStatus();
        carController.CloseProtectStatusInGame();
        carController.OrigialCarAlpha();
        carController.CloseProtectStatusByProp();
        carController.CloseProtectStatusInGame();
        isDead = true;
        btcAcc.SetTime(0);//将前场技能CD时间归零所以会锁住技能按钮
        CleanCarAllStatus();
        //判断死亡原因，以选择在相应的位置创建死亡小车
        if (UserInfos.GetInstance().isHitGameOver)
        {
            // When the game ended on a hit, the wreck goes to the spot UserInfos recorded, keeping
            // only its x and y.
            deathCarPosition = new Vector3(UserInfos.GetInstance().carHitPosition.x, UserInfos.GetInstance().carHitPosition.y, 10);
        }
        else
        {
            deathCarPosition = carController.transform.position;
        }
        // The live car is parked at height 10 above the crash x and hidden, while deathCarPosition
        // keeps the real spot for the wreck and the later respawn.
        carController.transform.position = new Vector3(deathCarPosition.x, 10, 10);
        carController.HideCar();
        // After an extra life the wreck uses the borrowed car's prefab; the flag is cleared here
        // unless the free-revive skill is active, so the next death uses the player's own car.
        if (isAnotherLife)
        {
            if (SkillConfig.GetInstance().carSkill_FreeRelifeStatus)
            {
                deathCar = Instantiate(Resources.Load("Prefab/DeathCar/" + UserInfos.GetInstance().tempCarNowPropId)) as GameObject;
            }
            else
            {
                deathCar = Instantiate(Resources.Load("Prefab/DeathCar/" + UserInfos.GetInstance().tempCarNowPropId)) as GameObject;
                isAnotherLife = false;
            }
        }
        else
        {
            deathCar = Instantiate(Resources.Load("Prefab/DeathCar/" + UserInfos.GetInstance().carNowPropId)) as GameObject;
        }
        deathCar.transform.position = deathCarPosition;
        // Deaths by fire or by a second hit on the baby pig wait the boss exit time rather than
        // the normal revive window.
        if (CarConfig.GetInstance().isHitByFire)
        {
            // Coroutines here and below are started by method name, so renaming one of them breaks
            // only at run time.
            StartCoroutine("DeathWaitTimeByFire");
        }
        else if (CarConfig.GetInstance().isHitBabyPigAgain)
        {
            StartCoroutine("DeathWaitTimeByFire");
        }
        else
        {
            StartCoroutine("DeathWaitTime");
        }
    }
    
    /// <summary>
    /// 死亡等待时间
    /// </summary>
    /// <returns></returns>
    IEnumerator DeathWaitTime()
    {
        yield return new WaitForSeconds(CarConfig.GetInstance().waitingRelifeTime);
        TempValue.GetInstance().gameOver = true;
    }

    IEnumerator DeathWaitTimeByFire()
    {
        yield return new WaitForSeconds(GameBoss.GetInstant().bossExitTime);
        TempValue.GetInstance().gameOver = true;
    }

    /// <summary>
    /// 重生飞出旧小车
    /// </summary>
    public void SpawnNewCarAndFly(float _time)
    {
        carController.carHitMidMonster.enabled = false;
        // Keeps GetCliffLandState true so that Update shows cliff tiles during the revive;
        // showCliffCloudWhenRelife clears it 2.5 seconds later.
        CarConfig.GetInstance().relifeShowCliffLand = true;
        flyTime = _time;
        // A fall off a cliff hands the revive to the camera script with the fly time; any other
        // death plays the effect on the wreck and waits for it.
        if (UserInfos.GetInstance().isDropCliff)
        {
            cameraFollowCar.ShowRelifeCar(flyTime);
        }
        else
        {
            //显示重生小车动画
            PlayDeathCarAnimation();
            //等待一端特效事件并且动画过渡完成后重生飞行出绿色小车
            StartCoroutine("WaitEffectTime");
        }
        //是否显示峭壁头框子有一定的客观条件  2014年7月20日
        StartCoroutine("showCliffCloudWhenRelife");
    }

    IEnumerator showCliffCloudWhenRelife()
    {
        yield return new WaitForSeconds(2.5f);
        CarConfig.GetInstance().relifeShowCliffLand = false;
    }

    /// <summary>
    /// 等待动画事件，或者等待动画播放完成，注意效率
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitEffectTime()
    {
        // This wait equals the lifetime of the effect made in PlayDeathCarAnimation, so the car
        // reappears as the effect is destroyed.
        yield return new WaitForSeconds(CarConfig.GetInstance().relifeEffectTime);
        isDead = false;
        //新建小车飞出主角场景
        carController.transform.position = new Vector3(deathCarPosition.x, deathCarPosition.y + 0.3f, 10);
        carController.NewCarJustRelifeConfig();
        carController.myRigid2D.velocity = Vector2.up * 5;
        UserInfos.GetInstance().isHitGameOver = false;
        // The free-revive path gives the car the borrowed car's skill and clears its flag, so it
        // applies to one revive only.
        if (SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus)
        {
            //当前特殊处理免费重生事件 碰撞检测有相关的处理
            carController.attractCorn.SetActive(true);
            carController.SetCarAnotherSkill(UserInfos.GetInstance().tempCarNowPropId);
            carController.ShowCarSkillRelife();
            SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus = false;
        }
        else
        {
            // isOriginalCar comes from AnotherLife, so the first normal revive afterwards switches
            // back to the player's own car's skill and then clears the flag.
            if (isOriginalCar)
            {
                carController.SetCarAnotherSkill(UserInfos.GetInstance().carNowPropId);
                carController.ShowCar(flyTime);
                isOriginalCar = false;
            }
            else
            {
                carController.ShowCar(flyTime);
            }
        }
    }

    /// <summary>
    /// 额外复活一次
    /// </summary>
    public void AnotherLife()
    {
        // Both static flags are set so that the next DeathCar uses the borrowed car's wreck and
        // the next WaitEffectTime restores the original car.
        isDead = true;
        UserInfos.GetInstance().isHitGameOver = false;
        CleanCarAllStatus();
        isAnotherLife = true;
        isOriginalCar = true;
        if (UserInfos.GetInstance().isDropCliff)
        {
            cameraFollowCar.AnotherLife();
        }
        else
        {
            //显示重生小车动画
            PlayDeathCarAnimation();
            //等待一端特效事件并且动画过渡完成后重生飞行出绿色小车
            StartCoroutine("WaitEffectsTime");
        }
        //2.5秒后消除此状态
        StartCoroutine("showCliffCloud");
    }

    /// <summary>
    /// After 2.5 seconds this clears the GameBuff cliff-cloud flag, which is one of the conditions
    /// in GetCliffLandState.
    /// </summary>
    IEnumerator showCliffCloud()
    {
        yield return new WaitForSeconds(2.5f);
        GameBuff.GetInstance().isAnotherPlayerToShowCliffCloud = false;
    }

    IEnumerator WaitEffectsTime()
    {
        yield return new WaitForSeconds(CarConfig.GetInstance().relifeEffectTime);
        isDead = false;
        // The extra life uses a car picked by RandomAnotherCar and appears 2.5 above the crash
        // point, higher than the 0.3 of a normal revive.
        carController.SetCarAnotherSkill(UserInfos.GetInstance().RandomAnotherCar());
        carController.transform.position = new Vector3(deathCarPosition.x, deathCarPosition.y + 2.5f, 10);
        carController.ShowAnotherCar();
        GameBuff.GetInstance().anotherPlayer = false;
    }

    void PlayDeathCarAnimation()
    {
        // With no wreck, the effect plays at the previous value of effectPosition.
        if (deathCar != null)
        {
            effectPosition = deathCar.transform.position;
            Destroy(deathCar);
        }
        // The effect is loaded from Resources on each call and destroyed after relifeEffectTime,
        // the same delay the revive coroutines wait.
        GameObject effect = Instantiate(Resources.Load("Prefab/Effect/RelifeEffect")) as GameObject;
        effect.transform.position = effectPosition;
        Destroy(effect, CarConfig.GetInstance().relifeEffectTime);
    }

    //不显示鼠标
    public void DontShowMouse()
    {
        stopEatCorn.DontShowMouse();
    }

    #region 判断各种技能数据写在这里
    void CleanAwardLevelIncreaseValue()
    {
    }
    #endregion

    public void CleanCarAllStatus()
    {
        btcAcc.CleanSkillStatus();
        DontShowMouse();
        CleanAwardLevelIncreaseValue();
    }


    void Update()
    {
        // These public flags are not set in this class; once isTimeCount is on, the camera shakes
        // only on the first frame.
        if (isTimeCount)
        {
            if (isShakeCamera)
            {
                CameraFollowCar.instance.ShakeCameraWhenDead();
                isShakeCamera = false;
            }
            // The count is per frame, not per second: from 0.4 it falls below zero after 31 frames
            // (0.4 - 31 * 0.013 = -0.003) at any frame rate, and then the time scale goes back to
            // 1.
            timeCount -= 0.013f;
            if (timeCount < 0)
            {
                timeCount = 0.4f;
                Time.timeScale = 1;
                isTimeCount = false;
            }
        }
        //默认悬崖峭壁地形的添加方式
        if (GetCliffLandState())
        {
            // While any cliff condition holds, every queued cliff tile gets ShowCliffLand on each
            // frame, and null entries are skipped.
            count = UserInfos.GetInstance().GetQueueCount();
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (UserInfos.GetInstance().GetGameObjects()[i] != null)
                    {
                        UserInfos.GetInstance().GetGameObjects()[i].GetComponent<CliffLand>().ShowCliffLand();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 当前状态是否显示悬崖峭壁是有条件的
    /// </summary>
    /// <returns></returns>
    public bool GetCliffLandState()
    {
        //可以通过悬崖
        return (CarConfig.GetInstance().carCanWalkOnTheCliff ||
            //其他玩家免费重生悬崖状态
            GameBuff.GetInstance().isAnotherPlayerToShowCliffCloud ||
            //退出奖牌模式
            CarConfig.GetInstance().exitAwardLevel ||
            //重生显示云彩
            CarConfig.GetInstance().relifeShowCliffLand ||
            //水晶恶魔碰撞
            UserInfos.GetInstance().isHitGameOver
            );
    }

    public void CloseMagnet()
    {
        extraProp.CloseMagnetByPropInGame();
        btcAcc.CloseMagnetBySkill();
    }

    public void CloseSuperWhenDropCliff()
    {
        extraProp.CloseSuperByPropInGame();
        //判断是否是魔王还是超人技能
        btcAcc.CloseSuper();
    }

    #region 关于如何生成和获取两种地图方式
    public void FirstRandomLandAndBg()
    {
        // New players always start on type 1, and everyone else gets a random type.
        if (UserInfos.GetInstance().isNewPlayer)
        {
            landAndBgType = 1;
        }
        else
        {
            landAndBgType = GetBgAndLandType();
        }
        lastBgAndLandType = landAndBgType;
        ChangeBgPicture();
    }

    /// <summary>
    /// 检测是否已经切换地表于切换距离的倍数
    /// </summary>
    /// <returns></returns>
    bool CheckChangeLandAndBackground()
    {
        // Returns true once for each whole 200-unit step passed: at distance 450 the quotient is
        // 2, so two calls in a row return true (times goes 0, 1, 2), and later calls return false
        // until 600.
        int disance = (int)(CarControlor.instance.currentDistance / changeLandAndBackgroundDis);
        if (disance <= changeLandAndBackgroundTimes)
        {
            return false;
        }
        else
        {
            changeLandAndBackgroundTimes += 1;
            return true;
        }
    }

    public int GetBgAndLandType()
    {
        // Draws again until the value differs from lastBgAndLandType; while that is still its
        // start value 0, the first draw is kept.
        currentBgAndLandType = Random.Range(minRange, maxRange);
        while (currentBgAndLandType == lastBgAndLandType)
        {
            currentBgAndLandType = Random.Range(minRange, maxRange);
            if (currentBgAndLandType != lastBgAndLandType)
            {
                break;
            }
        }
        return currentBgAndLandType;
    }

    public void ChangeBgPicture()
    {
        // The layer references are reloaded once the background camera object is destroyed,
        // because a destroyed Unity object compares equal to null.
        if (bgController == null)
        {
            LoadBgScript();
        }
        // Types 1 and 2 pass the type to all six layers; type 3 hides the first foreground layer
        // and skips its update; any other value changes nothing.
        switch (landAndBgType)
        {
            case 1:
                scrollFg.gameObject.SetActive(true);
                scrollBg.ChangCurrentBg(landAndBgType);
                scrollBg2.ChangCurrentBg(landAndBgType);
                scrollMg.ChangCurrentBg(landAndBgType);
                scrollMg2.ChangCurrentBg(landAndBgType);
                scrollFg.ChangCurrentBg(landAndBgType);
                scrollFg2.ChangCurrentBg(landAndBgType);
                break;
            case 2:
                scrollFg.gameObject.SetActive(true);
                scrollBg.ChangCurrentBg(landAndBgType);
                scrollBg2.ChangCurrentBg(landAndBgType);
                scrollMg.ChangCurrentBg(landAndBgType);
                scrollMg2.ChangCurrentBg(landAndBgType);
                scrollFg.ChangCurrentBg(landAndBgType);
                scrollFg2.ChangCurrentBg(landAndBgType);
                break;
            case 3:
                scrollFg.gameObject.SetActive(false);
                scrollBg.ChangCurrentBg(landAndBgType);
                scrollBg2.ChangCurrentBg(landAndBgType);
                scrollMg.ChangCurrentBg(landAndBgType);
                scrollMg2.ChangCurrentBg(landAndBgType);
                scrollFg2.ChangCurrentBg(landAndBgType);
                break;
        }
    }

    void LoadBgScript()
    {
        // The six layers are found under fixed child paths; a renamed child makes its GetComponent
        // call throw.
        bgController = GameObject.FindGameObjectWithTag("BackgroundCamera").transform;
        //场景偶尔遭到卸载的情况，加进度条  2014年7月25日
        scrollBg = bgController.FindChild("ScrollBackground/Background1").GetComponent<ScrollBg>();
        //场景偶尔遭到卸载的情况
        scrollBg2 = bgController.FindChild("ScrollBackground/Background2").GetComponent<ScrollBg>();
        //场景偶尔遭到卸载的情况
        scrollMg = bgController.FindChild("ScrollBackground/Midground1").GetComponent<ScrollMg>();
        scrollMg2 = bgController.FindChild("ScrollBackground/Midground2").GetComponent<ScrollMg>();
        scrollFg = bgController.FindChild("ScrollBackground/Foreground1").GetComponent<ScrollFg>();
        scrollFg2 = bgController.FindChild("ScrollBackground/Foreground2").GetComponent<ScrollFg>();
    }
    #endregion

    public void ResetLandConfig()
    {
        // Always draws a type different from the last one, then updates the scenery and passes the
        // type to the road so ground and background match.
        landAndBgType = GetBgAndLandType();
        lastBgAndLandType = landAndBgType;
        ChangeBgPicture();
        road.ResetLandConfig(landAndBgType);
    }

    //游戏背景音乐
    public void PlayBGMAudio()
    {
        // Each background type has its own track; values outside 1 to 3 start no music.
        switch (landAndBgType)
        {
            case 1:
                AudioMngr.GetInstance().PlayMusic("dark");
                break;
            case 2:
                AudioMngr.GetInstance().PlayMusic("underground");
                break;
            case 3:
                AudioMngr.GetInstance().PlayMusic("rain");
                break;
            default:
                break;
        }
    }

    //游戏背景音乐
    public void PlayAwardLevelBGMAudio()
    {
        AudioMngr.GetInstance().PlayMusic("skip_scene");
    }
}
