/*
 * Drives the main camera and the player car's fall-into-cliff death and revival on a fixed-step
 * loop. Awake spawns the car and launches it along x. FixedUpdate then checks, step by step,
 * whether the car has dropped more than 6.5 units below the camera. On the first such step it
 * freezes the car, records its speed, raycasts ahead for the next landing point and starts a timer
 * that ends the game. ShowRelifeCar or AnotherLife can revive the car at that landing point before
 * the game ends. Otherwise SetCameraFollowCar keeps the camera 3 units ahead of the car.
 */
using UnityEngine;
using System.Collections;

public class CameraFollowCar : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently awakened instance, so other code can reach the camera without a
    /// lookup.
    /// </summary>
    public static CameraFollowCar instance;

    public static bool isshakeCamera = false;
    /// <summary>
    /// Set to 0.4 in Start.
    /// </summary>
    public static float shakeDefaultTime = 0f;

    private GameObject car;

    private GameObject newCar;
    /// <summary>
    /// Stays false until InitCar has spawned the car, so the follow logic never reads a null car or
    /// controller.
    /// </summary>
    private bool initCarFinish = false;

    private Vector3 bossPosition;
    private float checkLandLength = 0;

    private float setCarhitClifTime;
    private Vector3 tempVec;
    private Vector2 tempVec2;
    /// <summary>
    /// Bit mask for physics layer 10, used only by the landing raycast.
    /// </summary>
    private int layerMask;

    private int cameraDepth = 5;
    private int carDepth = 15;
    private Vector3 carDiedPosition;
    private Vector3 carNewPosition;
    /// <summary>
    /// Counts steps on which the car was found below the cliff line. Only the step that raises it
    /// to 1 runs the death sequence. The revive methods reset it to 0.
    /// </summary>
    private int times = 0;
    private float tempFlyTime = 0;
    private CarControlor carControlor;

    public GameObject sunWarning;
    public GameObject pigWarning;
    public GameObject frostWarning;
    public GameObject cloudWarning;

    /// <summary>
    /// Horizontal speed captured at death and given back to the car on revival.
    /// </summary>
    private float beforeDeadVelocity;
    private GameObject tempBoss;
    private Vector3 hitColliderPosition;
    private Vector3 tempCarPosition;
    private GameObject mainCamera;
    private float tempY = 0;

    private float timetime = 1.5f;  //颁奖关通过场景过渡时间
    private BtcAcc btcAcc;

    //颁奖关变量
    private float yVelocity = 0;                //Speed of the object based on Y (current velocity).
    private float tempAwardLevelY = 9.81f;      //temp Move to this position.

    void Awake()
    {
        instance = this;
        // Init must run before InitCar, because it loads carDepth, which InitCar uses as the car's
        // z position.
        Init();
        layerMask = 1 << 10;  //获取层信息
        TempValue.GetInstance().isGamePause = false;
        GameTimeManage.GetInstance().Resume();
        InitCar();
        GetClientConfigFromXml();  //读取静态表的数据
        transform.position = new Vector3(3F, 1F, -7.0F);
        CarConfig.GetInstance().isAccFly = true;
        CarConfig.GetInstance().isAccFull = false;
    }
    /// <summary>
    /// Reads the four warning objects and two depth values by fixed index from GetCommponent, so
    /// those arrays need at least four and two entries.
    /// </summary>
    void Init()
    {
        //小太阳，刺猬，雪人，司机警报引用
        GetCommponent cget = GetComponent<GetCommponent>();
        sunWarning = cget.defaultGameObject[0];
        pigWarning = cget.defaultGameObject[1];
        frostWarning = cget.defaultGameObject[2];
        cloudWarning = cget.defaultGameObject[3];

        cameraDepth = cget.defaultIntVale[0];  //摄像机z
        carDepth = cget.defaultIntVale[1];    //车的深度
    }
    void GetClientConfigFromXml()
    {
        //获取相机跟随时间
        setCarhitClifTime = ClientConstantConfigParseXML.GetValueById("initCarHitClifTime");
    }

    void Start()
    {
        mainCamera = Camera.main.gameObject;
        Camera.main.aspect = 1.5f; //设置视野范围
        shakeDefaultTime = 0.4F;
        btcAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
    }
    //抖动相机
    public void ShakeCameraByBoss()
    {
        // ignoretimescale lets the shake play even while the game's time scale is zero.
        iTween.ShakeRotation(gameObject, iTween.Hash("x", 1f, "y", 1.2f, "ignoretimescale", true, "time", 0.6f));
    }

    public void ShakeCameraWhenDead()
    {
        // Shorter and stronger than the boss shake; it also ignores time scale, because a cliff
        // death sets the death flag that pauses time.
        iTween.ShakeRotation(gameObject, iTween.Hash("x", 2f, "y", 2.5f, "ignoretimescale", true, "time", .15f));
    }

    void FixedUpdate()
    {
        CameraFollowCarOrBoss();
    }
    //相机跟随小车还是跟随boss
    void CameraFollowCarOrBoss()
    {
        // FixedUpdate can run before InitCar has finished, so it does nothing until then.
        if (!initCarFinish)
        {
            return;
        }
        if (!TempValue.GetInstance().willOver)
        {
            TempValue.GetInstance().cameraFollowBoss = false;
            //相机跟随小车
            CameraMoveToCar();
        }
        else if (TempValue.GetInstance().willOver)
        {
            // The camera is not moved here while the level is ending; only the flag for other code
            // is raised.
            TempValue.GetInstance().cameraFollowBoss = true;
        }
    }
    public void InitCar()
    {
        car = Instantiate(ResManager.LoadObject("Prefab/Car/RunCar")) as GameObject;

        car.transform.position = new Vector3(0.1F, 1.5F, carDepth);

        UserInfos.GetInstance().tempCarNowPropId = UserInfos.GetInstance().carNowPropId;

        carControlor = car.GetComponent<CarControlor>();
        float speed = carControlor.initCarVelocity;
        // Launches the car along x at its configured start speed, with no vertical speed.
        car.rigidbody2D.velocity = new Vector2(speed, 0);
        initCarFinish = true;
    }

    void CameraMoveToCar()
    {
        //小车掉下悬崖时候执行
        if (CheckIsCarDropIntoCliff() && !CarConfig.GetInstance().awardLevel)
        {
            carControlor.carHitMidMonster.enabled = false;
            // The car stays below the line on the following steps too, so the counter keeps the
            // death sequence from repeating every step.
            times++;
            if (times >= 2)
            {
                return;
            }

            if (GameBuff.GetInstance().superInGame || CarConfig.GetInstance().super)
            {
                GameController.instance.CloseSuperWhenDropCliff();
            }
            CarConfig.GetInstance().isDeath = true;       //小车掉坑里将timescale设为0
            CarConfig.GetInstance().carDeathTimes++;     //小车死亡次数
            carControlor.carHitMidMonster.enabled = false;//小车掉进平台取消碰撞
            btcAcc.SetTime(0);
            // If a boss is on screen or active, the boss is sent away and the game over waits for
            // bossExitTime instead of ghostEffectTime.
            if (GameBoss.GetInstant().bossStatus == BossStatus.Show ||
                GameBoss.GetInstant().bossStatus == BossStatus.Attact ||
                GameBoss.GetInstant().bossStatus == BossStatus.Kill ||
                GameBoss.GetInstant().isShowBoss)
            {
                CarConfig.GetInstance().dropCliffAndBossInGame = true;
                GameBoss.GetInstant().bossStatus = BossStatus.Exit;
            }

            // Stops SetCameraFollowCar from moving the camera until a revive clears this flag.
            UserInfos.GetInstance().isDropCliff = true;             //车掉进坑里了，相机不再跟随小车
            ShakeCameraWhenDead();

            GameController.instance.CleanCarAllStatus();       //掉下悬崖把一些技能或者状态关闭，避免报错

            //掉落后不让用加速技能
            CarConfig.GetInstance().canNotClickSkillBtnAcc = true;

            UserInfos.GetInstance().isHitGameOver = false;
            if (CarConfig.GetInstance().dropCliffAndBossInGame)
            {
                // Started by name; it only raises gameOver after a delay, leaving time for a
                // revive to run first.
                StartCoroutine("DropCliffAndBossInGameWaitTime");
            }
            else
            {
                StartCoroutine("DropCliffWaitTime");
            }

            if (SkillConfig.GetInstance().carSkill_DeathFlyCarStatus)
            {
                carControlor.SetWheelCircleFalse();
            }
            if (!SkillConfig.GetInstance().carSkill_FreeRelifeStatus)
            {
                if (GameController.isAnotherLife || GameController.isOriginalCar)
                {
                    GameController.isAnotherLife = false;
                    GameController.isOriginalCar = false;
                }
            }

            // Must run before the velocity is zeroed a few lines below, or the saved speed would
            // read as zero.
            GetNewCarPositionAndVelocity();        //获取死亡时的速度

            //把小车摔死的时间写在UserInfos里,掉进悬崖此局为未胜利
            carControlor.isGameOver = true;
            carControlor.CloseProtectStatus();
            carControlor.CloseProtectStatusInGame();
            carControlor.OrigialCarAlpha();   //死亡
            carControlor.CloseProtectStatusByProp();
            carControlor.CloseProtectStatusInGame();
            carControlor.cellectObject.enabled = false;//道具吸取关闭
            carControlor.attractBoxCollider.enabled = false;//道具吸取关闭
            carControlor.myRigid2D.velocity = Vector2.zero;
            carControlor.targetSpeed = 0;
            carControlor.curSpeed = 0;

            carControlor.myRigid2D.fixedAngle = true;                    //掉下悬崖给小车一个紧固的角度

            // A kinematic body is no longer moved by gravity, so the car stays put while it waits
            // for revive or game over.
            carControlor.myRigid2D.isKinematic = true;
            // Fills carNewPosition with the next ground point ahead, which becomes the ghost and
            // revive position.
            SendRayCastToCheckLand();

            carDiedPosition = carNewPosition;


            GameObject ghost = Instantiate(Resources.Load("Prefab/Effect/Ghost")) as GameObject;
            // The ghost sits at a fixed height of -0.3 above the gap, not at the car's actual
            // height.
            ghost.transform.position = new Vector3(carDiedPosition.x, -0.3f, carDiedPosition.z);
            Destroy(ghost, CarConfig.GetInstance().ghostEffectTime);
        }
        else
        {
            SetCameraFollowCar();
        }
    }

    IEnumerator DropCliffWaitTime()
    {
        yield return new WaitForSeconds(CarConfig.GetInstance().ghostEffectTime);
        TempValue.GetInstance().gameOver = true;
    }
    IEnumerator DropCliffAndBossInGameWaitTime()
    {
        yield return new WaitForSeconds(GameBoss.GetInstant().bossExitTime);

        TempValue.GetInstance().gameOver = true;
    }
    /// <summary>
    /// Revives the car 5 units above the recorded landing point. Physics is turned back on so the
    /// car drops onto the ground. After dropCliffWaitingTime, PlayFlyCarAnim restores speed and
    /// flight for _flyTime.
    /// </summary>
    public void ShowRelifeCar(float _flyTime)
    {
        carControlor.carHitMidMonster.enabled = false;
        carControlor.cellectObject.enabled = false;//道具吸取关闭

        carControlor.attractBoxCollider.enabled = false;//道具吸取关闭
        CarConfig.GetInstance().dropCliffAndBossInGame = false;
        CarConfig.GetInstance().relifeShowCliffLand = true;
        if (SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus)
        {
            carControlor.SetCarAnotherSkill(UserInfos.GetInstance().tempCarNowPropId);
            SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus = true;
        }
        else
        {
            carControlor.SetCarAnotherSkill(UserInfos.GetInstance().carNowPropId);
        }
        // Clearing this flag and the counter lets CameraMoveToCar detect a later fall and resume
        // following.
        UserInfos.GetInstance().isDropCliff = false;         //充值相机逻辑
        times = 0;
        AchievementConfig.GetInstance().SetDict(32, 1);//使用生命接力
        GameObject relifeEffect = Instantiate(Resources.Load("Prefab/Effect/RelifeEffect")) as GameObject;
        relifeEffect.transform.position = carDiedPosition;
        Destroy(relifeEffect, CarConfig.GetInstance().relifeEffectTime);
        PlayDriverEffect();
        tempFlyTime = _flyTime;
        carControlor.myRigid2D.isKinematic = false;   //出来后可以进行碰撞了。
        car.transform.position = new Vector3(carDiedPosition.x, carDiedPosition.y + 5f, carDiedPosition.z);
        carControlor.NewCarJustRelifeConfig();

        StartCoroutine("PlayFlyCarAnim");
    }
    IEnumerator PlayFlyCarAnim()
    {
        yield return new WaitForSeconds(CarConfig.GetInstance().dropCliffWaitingTime); //坠落到平台等待的时间
        SetNewCarConfig(tempFlyTime);  //小车坠落后状态设置
        carControlor.myRigid2D.fixedAngle = true;                    //掉下悬崖给小车一个紧固的角度

    }
    /// <summary>
    /// Revives the car at once, 2.5 units above the landing point, as a randomly chosen other car.
    /// It restores the speed saved at death, with no wait and no call to SetNewCarConfig.
    /// </summary>
    public void AnotherLife()
    {
        UserInfos.GetInstance().isDropCliff = false;         //充值相机逻辑
        times = 0;
        AchievementConfig.GetInstance().SetDict(32, 1);//使用生命接力
        GameObject relifeEffect = Instantiate(Resources.Load("Prefab/Effect/RelifeEffect")) as GameObject;
        relifeEffect.transform.position = carDiedPosition;
        Destroy(relifeEffect, CarConfig.GetInstance().relifeEffectTime);
        PlayDriverEffect();
        carControlor.myRigid2D.isKinematic = false;   //出来后可以进行碰撞了。
        carControlor.myRigid2D.fixedAngle = true;
        car.transform.position = new Vector3(carDiedPosition.x, carDiedPosition.y + 2.5f, carDiedPosition.z);
        carControlor.chessColliderToPressMidMonster.enabled = false;
        carControlor.carHitMidMonster.enabled = false;
        carControlor.cellectObject.enabled = false;//道具吸取关闭
        carControlor.attractBoxCollider.enabled = false;

        carControlor.isGameOver = false;
        GLogger.LogError("11111111111111111111===============================================掉进悬崖之后，使用生命接力时，的汽车速度 beforeDeadVelocity： " + beforeDeadVelocity);
        carControlor.targetSpeed = beforeDeadVelocity;
        GLogger.LogError("22222222222222222222222222222222===============================================掉进悬崖之后，使用生命接力时，的汽车速度 carControlor.targetSpeed： " + carControlor.targetSpeed);
        carControlor.SetCarAnotherSkill(UserInfos.GetInstance().RandomAnotherCar());
        // Passes the saved death speed to the new car as well as assigning it to targetSpeed
        // above.
        carControlor.ShowAnotherCar(beforeDeadVelocity);
        GameBuff.GetInstance().anotherPlayer = false;
        
    }

    void PlayDriverEffect()
    {
        // Looks the car up by the Player tag instead of using the stored car field.
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        CarControlor carCon = car.GetComponent<CarControlor>();

        switch (carCon.CurrentDriver)
        {
            case "Driver1":
                break;
            case "Driver2":
                break;
            case "Driver3":
                break;
            case "Driver4":
                break;
            case "Driver5":
                break;
            case "Driver6":
                break;
        }
    }

    //检测是否掉进坑里或变异兽
    bool CheckIsCarDropIntoCliff()
    {
        if (!CarConfig.GetInstance().awardLevel)
        {
            // For example, with the camera at y 1 a car at y -5.6 gives -6.6, which is below -6.5
            // and counts as a fall.
            return ((car.transform.position.y) - Camera.main.transform.position.y < -6.5f);
        }
        else if (!UserInfos.GetInstance().isHitGameOver)
        {
            return ((car.transform.position.y) - Camera.main.transform.position.y < -6.5f);
        }
        return false;
    }

    //获取小车死亡时候的速度
    void GetNewCarPositionAndVelocity()
    {
        // When a joystick-skill bullet caused the hit, the speed saved before firing is used
        // instead, and the flag is cleared so later deaths read the live velocity again.
        if (TempValue.GetInstance().isShootByBullet)
        {
            TempValue.GetInstance().isShootByBullet = false; //将技能摇杆射击技能中子弹击中后的触发条件重置
            beforeDeadVelocity = TempValue.GetInstance().beforeFireTargetVelocity; //将摇杆射击技能中子弹击中后的速度复制给死亡时候的速度
        }
        else
        {
            // A car that has stopped dead falls back to the configured target speed, so revival
            // never restarts at zero.
            if (car.rigidbody2D.velocity.x == 0.0f)  //如果不是被合体怪击中的话，将速度复制给死亡时候的速度。
            {
                beforeDeadVelocity = CarConfig.GetInstance().targetSpeedX;
                GLogger.LogError("************************************* CarConfig.GetInstance ().targetSpeedX************************************************************************ " + CarConfig.GetInstance().targetSpeedX);
            }
            else
            {
                beforeDeadVelocity = car.rigidbody2D.velocity.x;
            }
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>beforeDeadVelocity>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> " + beforeDeadVelocity);
        }
    }

    //详细获取悬崖两端的坐标
    void SendRayCastToCheckLand()
    {
        // Casts straight down from y 20 over 100 units at x offsets of 1.5, 2, 3, 4 and so on up
        // to 26 past the car. It keeps the first hit, raised 1 unit, at z 55.
        float i = 0;
        for (int j = 0; j <= 25; j++)
        {
            tempVec2 = new Vector2(car.transform.position.x + 1.5f + i, 20);

            RaycastHit2D hitLand = Physics2D.Raycast(tempVec2, -Vector2.up, 100, layerMask);
            if (hitLand.collider != null)
            {
                carNewPosition = new Vector3(hitLand.point.x, hitLand.point.y + 1f, 55f);
                break;
            }
            // The offset is set after each cast, so the sequence runs 0, 0.5, 1.5, 2.5 and so on.
            // If no cast hits, carNewPosition keeps its previous value.
            i = (j + 0.5f);
        }

    }

    //小车新起始点，重置相关参数
    void SetNewCarConfig(float _flyTime)
    {
        //重生新的小车配置
        carControlor.NewCarJustRelifeConfig();
        // Runs after the wait in PlayFlyCarAnim. It restores the saved speed and turns item pickup
        // back on before choosing the flight length.
        carControlor.NewCarAfterWaitForSecondsConfig();
        carControlor.isGameOver = false;
        carControlor.targetSpeed = beforeDeadVelocity;
        carControlor.cellectObject.enabled = true;//道具吸取开启
        carControlor.attractBoxCollider.enabled = true;//道具吸取开启

        if (SkillConfig.GetInstance().carSkill_DeathFlyCarStatus)
        {
            //如果使用复活技能黑猫技能，复活时将旋转关闭
            carControlor.SetWheelCircleFalse();
            carControlor.FlyModel(3f, true);
        }
        else
        {
            // After a free revive the skill flag is cleared, the collisions and the acceleration
            // button are turned back on, and a fixed 3-second flight is used in place of _flyTime.
            if (SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus == true)
            {
                SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus = false;
                carControlor.chessColliderToPressMidMonster.enabled = true;
                carControlor.carHitMidMonster.enabled = false;
                CarConfig.GetInstance().canNotClickSkillBtnAcc = false;   //可以开启技能
                CarConfig.GetInstance().isHitByFire = false;     // 让第0帧的火焰被撞无效
                carControlor.hitBrickBoxCollider.enabled = true;   //开启绿色双星技能的碰撞

                carControlor.FlyModel(3f, true);
                StartCoroutine("CloseCliffLand"); //第0帧出现的时候，同时将此状态关闭
                // Returns early because CloseCliffLand has already been started for this branch.
                return;
            }
            carControlor.FlyModel(_flyTime, true);
        }
        StartCoroutine("CloseCliffLand");
    }
    //关闭死亡事件
    IEnumerator CloseCliffLand()
    {
        // relifeShowCliffLand, set in ShowRelifeCar, stays on for 1.5 seconds after the revived
        // car is set up.
        yield return new WaitForSeconds(1.5F);
        CarConfig.GetInstance().relifeShowCliffLand = false;
    }



    //小车死亡或者两种情况下，相机不跟随小车
    void SetCameraFollowCar()
    {

        if (UserInfos.GetInstance().isHitGameOver || UserInfos.GetInstance().isDropCliff || TempValue.GetInstance().gameOver)
        {
            return;
        }
        tempCarPosition = car.transform.position;
        if (CarConfig.GetInstance().isFlying)
        {
            tempVec = new Vector3(tempCarPosition.x + 3f, 1f, cameraDepth);
            // Moves this object's own transform; the branch below moves Camera.main's object.
            transform.position = tempVec;
        }
        tempVec = new Vector3(tempCarPosition.x + 3f, 1f, cameraDepth);
        tempY = tempVec.y;
        if (tempCarPosition.y > 0.85f && !CarConfig.GetInstance().awardLevel && !GameController.instance.isDead)
        {
            tempVec.y = 1.5f;
            // tempY starts again from 1 on each call, so the result is at most 1 + 1.2 ×
            // fixedDeltaTime. For example, with a 0.02 step that is 1.024.
            tempY = Mathf.MoveTowards(tempY, tempVec.y, 1.2f * Time.fixedDeltaTime);
            mainCamera.transform.position = new Vector3(tempVec.x, tempY, cameraDepth);
        }
        else
        {
            if (CarConfig.GetInstance().awardLevel)
            {
                //设置回到起始点摄像机效果
                iTween.MoveUpdate(mainCamera, iTween.Hash("x", tempVec.x + 1.5f, "y", 9.81f, "z", cameraDepth, "time", 1.8f, "EaseType", "linear"));
            }
            else
            {
                if (UserInfos.GetInstance().isHitGameOver)
                {
                    tempVec.x = UserInfos.GetInstance().carHitPosition.x - 2f;
                }
                else if (UserInfos.GetInstance().isDropCliff)
                {
                    tempVec.x = carDiedPosition.x - 2f;
                }
                else
                {
                    // In the normal case the camera snaps to height 1, 3 units ahead of the car.
                    mainCamera.transform.position = new Vector3(tempVec.x, 1f, cameraDepth);
                }
            }
        }
    }

}
