/*
 * Drives the player's car. Update records distance, reads wheel ground contact, turns taps into
 * single, double or triple jumps and runs the blink timers that follow protection or an award
 * level. FixedUpdate rights the body, fixes its centre of mass and eases horizontal velocity
 * toward a target speed that rises with distance. Flying makes the body kinematic, lifts it with a
 * coroutine and, after a timer, restores colliders and the speed saved at take-off plus any boosts
 * earned in the air. Setup runs in Awake (references from GetCommponent slots, speed config) and
 * then Start (skin, skills, protection and fly buffs). Most state is shared through singletons
 * such as CarConfig, GameBuff, SkillConfig, UserInfos and TempValue.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CarControlor : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the most recently awakened car.
    /// </summary>
    public static CarControlor instance;

    /// <summary>
    /// Jump state machine. After a ground jump second_jump_status is true, so the next airborne tap
    /// is a double jump. third_jump_status becomes true only after a double jump and only when
    /// SkillConfig.thirdJump is set.
    /// </summary>
    private bool second_jump_status = false;
    private bool third_jump_status = false;

    private Vector2 tempJump;
    public GameObject fwheel;
    public CarWheelF tempIsFgrounded;
    /// <summary>
    /// Copied each Update from the front wheel component in WheelIsGround. JumpHandler clears it,
    /// together with the wheel's own flag, at every ground jump.
    /// </summary>
    private bool isFgrounded;
    public GameObject bwheel;
    public CarWheelB tempIsBgrounded;
    private bool isBgrounded;
    public GameObject midWheel;
    private Vector2 speed;
    public bool isFly = false;
    /// <summary>
    /// Latch for the distance boost in CarHorzontialSpeed. It is set when a boost fires and cleared
    /// once currentDistance is no longer an exact multiple of addSpeedDistance.
    /// </summary>
    private bool isAddSameScenevelocity = false;
    public bool isCliff = false;
    public GameObject Fly_Car_Speed;
    public FlyCarSpeed flyCarSpeed;
    public GameObject FlyWheelBLight;
    public GameObject FlyWheelFLight;
    public GameObject superPosition;
    public GameObject attractCorn;
    public SpriteRenderer driver;
    public SpriteRenderer carBody;
    public SpriteRenderer wheelf;
    public SpriteRenderer wheelb;
    public SpriteRenderer wheelMid;
    public float initCarVelocity;
    public float defaultGravityScale = 4.9f;
    /// <summary>
    /// Added to the target speed, or to a banked value, each time the scaled distance passes
    /// another addSpeedDistance. Loaded in SetCarInitCongfig.
    /// </summary>
    private float sameSceneAddSpeed;
    private int addSpeedDistance;
    /// <summary>
    /// All WheelJoint2D components on this GameObject. Indices 0, 1 and 2 are used directly, so at
    /// least three joints must exist. Index 2 drives the middle wheel, which only Car7 enables.
    /// </summary>
    private WheelJoint2D[] wheelJoint2D;
    /// <summary>
    /// Skin strings are split on underscores and only the first token is used as a resource name,
    /// e.g. "Car3_x" loads "Car3".
    /// </summary>
    private char[] subLineSplit = new char[] { '_' };
    private string[] tempSkin;
    /// <summary>
    /// targetSpeed saved by FlyModel when flight starts. FlyDone restores it.
    /// </summary>
    private float changeFlySpeed;

    /// <summary>
    /// Boosts earned while flying. FlyDone adds them to the restored speed and then resets this to
    /// 0.
    /// </summary>
    private float FlyCarAddSpeed = 0;

    public GameObject starw;
    public BoxCollider2D chessColliderToPressMidMonster;
    public BoxCollider2D carHitMidMonster;
    public bool isGameOver = false;
    
    public int currentDistance = 0;
    /// <summary>
    /// Quotient of currentDistance / addSpeedDistance that triggers the next boost. It starts at 1
    /// and increases by one per boost.
    /// </summary>
    private int count = 1;
    private Transform myTransform;
	public Rigidbody2D myRigid2D;
    public BoxCollider2D attractBoxCollider;
    
    /// <summary>
    /// How long Jump holds gravity at zero, measured in frame time. At 60 fps one frame is about
    /// 0.0167 s, so the hold lasts a single frame.
    /// </summary>
    private float jumpTime = 0.015f;
    private float timer = 0;
    /// <summary>
    /// Multiplier on deltaTime for the Lerp in SetTransformRotation.
    /// </summary>
    private int rotationSpeed = 7;
    public string CurrentDriver;
    public PolygonCollider2D stopEatMouse;
    private GameObject stoneToGold;
    private GameObject magnet;
    private ExtraProp extraProp;

    private string currentCarName = null;

    //protectedStatus alpha setting
    private float showCarAlphaTime = 3f;
    /// <summary>
    /// Phase timer for the blink cycle. The protection blink and the award-level blink share it.
    /// </summary>
    private float splashTime = 0;
    private bool isChangeCarAlpha = false;
    /// <summary>
    /// Alpha values used by the blink: hidden, half shown and fully opaque. OrigialCarAlpha resets
    /// them.
    /// </summary>
    private float hideColor = 0.1f;
	private float showColor = 0.7f;
	private float origialColor = 1f;
    /// <summary>
    /// Speed to restore after HideCar, ShowAnotherCar(float) or the revive coroutines. WaitTime,
    /// WaitTimes and WaitTimesCarSkill copy it back into targetSpeed.
    /// </summary>
    private float currentVelocity = 0;
	/// <summary>
	/// Flight duration handed from ShowCar to the WaitTime coroutine.
	/// </summary>
	private float flyTime = 0;
	public BoxCollider2D cellectObject;
	private GameObject destroyOthers;
	public PolygonCollider2D hitBrickBoxCollider;

    /// <summary>
    /// Countdown in seconds for the blink after leaving an award level. It is reset to 4 when the
    /// countdown ends.
    /// </summary>
    private float showCarAlphaTimeAwardLevel = 4f;
    private bool isChangeCarAlphaAwardLevel = false;

    private Transform jumpAnim;
    private GameObject superAnim;
    private Transform mousePosition;
    /// <summary>
    /// targetSpeed saved by StopCarWhenHitBabyPig and restored by BeginGo.
    /// </summary>
    private float beforeStopCarSpeed = 0.0f;
    private GameObject superCarSkill;
    /// <summary>
    /// Static map from car sprite name to a case index in GetDriverIconPosition. It is built on
    /// first use and shared by every instance.
    /// </summary>
    private static Dictionary<string, int> cm;
    private GameObject guide;

    /// <summary>
    /// Order matters. The rigidbody and transform caches come first, Init fills the references, and
    /// SetCarInitCongfig sets the starting targetSpeed before FixedUpdate reads it.
    /// </summary>
    private void Awake()
    {
        instance = this;
        myTransform = transform;
		myRigid2D = rigidbody2D;
        Init();
        SetCarInitCongfig();
    }

    /// <summary>
    /// Pulls references from fixed slots of the GetCommponent component on the same GameObject, so
    /// slot indices must match the prefab. The middle wheel GameObject is taken as the parent of
    /// the middle wheel's SpriteRenderer.
    /// </summary>
    private void Init()
    {
        GetCommponent gc = GetComponent<GetCommponent>();
        fwheel = gc.defaultGameObject[0];
        bwheel = gc.defaultGameObject[1];
        FlyWheelBLight = gc.defaultGameObject[3];
        FlyWheelFLight = gc.defaultGameObject[4];
        Fly_Car_Speed = gc.defaultGameObject[5];
        superPosition = gc.defaultGameObject[6];
        attractCorn = gc.defaultGameObject[7];

        driver = gc.GetDefaultGB<SpriteRenderer>(8);
        carBody = gc.GetDefaultGB<SpriteRenderer>(9);
        wheelf = gc.GetDefaultGB<SpriteRenderer>(10);
        wheelb = gc.GetDefaultGB<SpriteRenderer>(11);

        starw = gc.defaultGameObject[14];
        chessColliderToPressMidMonster = gc.GetDefaultGB<BoxCollider2D>(15);
        carHitMidMonster = gc.GetDefaultGB<BoxCollider2D>(16);

        stopEatMouse = gc.GetDefaultGB<PolygonCollider2D>(19);
        stoneToGold = gc.defaultGameObject[20];
        magnet = gc.defaultGameObject[21];
        cellectObject = gc.defaultGameObject[22].GetComponent<BoxCollider2D>();
        destroyOthers = gc.defaultGameObject[23];
        hitBrickBoxCollider = gc.defaultGameObject[24].GetComponent<PolygonCollider2D>();
        jumpAnim = gc.defaultGameObject[25].transform;
        superAnim = gc.defaultGameObject[26];
        mousePosition = gc.defaultGameObject[27].transform;

        superCarSkill = gc.defaultGameObject[28];
        wheelMid = gc.GetDefaultGB<SpriteRenderer>(29);
        midWheel = wheelMid.transform.parent.gameObject;
        guide = gc.GetDefaultGB<GameObject>(30);
    }

    /// <summary>
    /// Hides the guide object unconditionally. Start calls it as its last step.
    /// </summary>
    public void IsShowGuide() {
        guide.SetActive(false);
        
    }

    /// <summary>
    /// Reads the base car speed, the boost step and the boost distance from config. The two speeds
    /// are scaled by 0.382, and the distance is truncated to int. It sets targetSpeed but not
    /// curSpeed, so when it is called again mid-run, curSpeed eases toward the new value in
    /// CarHorzontialSpeed.
    /// </summary>
    public void SetCarInitCongfig() {
        targetSpeed = ClientConstantConfigParseXML.GetValueById("initCarSpeed") * 0.382f;
        sameSceneAddSpeed = ClientConstantConfigParseXML.GetValueById("sameSceneAddSpeed") * 0.382f;
        addSpeedDistance = (int)ClientConstantConfigParseXML.GetValueById("addSpeedDistance");
    }

    /// <summary>
    /// Applies the skills of the current driver prop. Each non-zero id goes to a new SkillFactory's
    /// CheckCurrentSkill, and zero entries are skipped. The id is logged at error level.
    /// </summary>
    private void InitPlayerSkills() { 
        SkillFactory sf = new SkillFactory();
        List<int> arrTemp = NewPropParseXML.GetPropById(UserInfos.GetInstance().driverNowPropId).skillIds;
        for (int i = 0; i < arrTemp.Count; i++)
        {
            if (arrTemp[i] != 0)
            {
                sf.CheckCurrentSkill(arrTemp[i]);
                GLogger.LogError("============================driverSkills " + arrTemp[i]);
            }
        }
    }

    /// <summary>
    /// Switches to another car mid-run. SkillConfig is cleaned before any skill is reapplied.
    /// Driver skills and the new car's skills are both applied before InitCurrentCarSkill reads the
    /// resulting flags.
    /// </summary>
    public void SetCarAnotherSkill(int carId)
    {
        SkillConfig.GetInstance().Clean();
        UserInfos.GetInstance().tempCarNowPropId = carId;
        //设置皮肤
        SetCarSprite(NewPropParseXML.GetPropById(carId).icon);

        InitPlayerSkills();
        InitCarSkill(carId);
        InitCurrentCarSkill();
    }

    /// <summary>
    /// Same loop as InitPlayerSkills, but it reads the skill ids of the given car prop.
    /// </summary>
    private void InitCarSkill(int carId)
    {
        SkillFactory sf = new SkillFactory();
        List<int> arrTemp = NewPropParseXML.GetPropById(carId).skillIds;
        for (int i = 0; i < arrTemp.Count; i++)
        {
            if (arrTemp[i] != 0)
            {
                sf.CheckCurrentSkill(arrTemp[i]);
                GLogger.LogError("============================carSkills " + arrTemp[i]);
            }
        }
    }

    /// <summary>
    /// GetUsefulGameobject must run before SetCarSkin. SetCarSkin reaches GetDriverIconPosition,
    /// which indexes wheelJoint2D. extraProp is looked up here because the fly coroutines started
    /// by InitCurrentCarSkill call it.
    /// </summary>
    void Start()
    {
        GetUsefulGameobject();
        SetCarSkin();
        extraProp = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
        starw.SetActive(false);
        InitCarProperty();
        InitCurrentCarSkill();
        destroyOthers.SetActive(false);
        IsShowGuide();
    }

    /// <summary>
    /// Resets the per-run game-over flag, stops the fly sound and hides the flight animation. This
    /// gives every run a grounded starting state.
    /// </summary>
    private void InitCarProperty()
    {
        isGameOver = false;

        AudioMngr.GetInstance().StopFlyCarEffect();
        flyCarSpeed = Fly_Car_Speed.GetComponent<FlyCarSpeed>();
        flyCarSpeed.ShowCarFlyAnim(false);
    }

    /// <summary>
    /// Skill effects that only toggle objects run first. The ones that start protection or flight
    /// run after them.
    /// </summary>
    private void InitCurrentCarSkill()
    {
        InitObjectiveCarSkill();
        InitSubjectCarSkill();
    }

    /// <summary>
    /// The mouse collider is active unless the ignoreMouse skill is set. superCarSkill is shown
    /// only when ignoreEnemy and ignoreThorn are both set.
    /// </summary>
    private void InitObjectiveCarSkill()
    {
        if (SkillConfig.GetInstance().ignoreMouse)
        {
            stopEatMouse.gameObject.SetActive(false);
        }
        else
        {
            stopEatMouse.gameObject.SetActive(true);
        }
        //超级赛车技能 ignoreEnemy ignoreThorn
        if (SkillConfig.GetInstance().ignoreEnemy && SkillConfig.GetInstance().ignoreThorn)
        {
            superCarSkill.SetActive(true);
        }
        else
        {
            superCarSkill.SetActive(false);
        }
    }

    /// <summary>
    /// Protection from the special-class skill takes priority over the prop, and only one of them
    /// starts. Flight from the prop takes priority over the car-skill flight. The car-skill flag is
    /// consumed immediately. If isUsedAnotherPlayer is set, that flight is skipped and the flag is
    /// cleared instead.
    /// </summary>
    private void InitSubjectCarSkill()
    {
        //强者之路:开局开启无敌
        if (SkillConfig.GetInstance().protectStatusBySpecialClass)
        {
            OpenProtectStatus();
        }
        else if (GameBuff.GetInstance().superProtect)
        { //道具: 无敌状态
            TaskConfig.GetInstance().SetTaskDict(25, 1);
            TaskConfig.GetInstance().SetTaskDict(31, 1);
            OpenProtectStatusByProp();
        }


        //道具:飞行状态
        if (GameBuff.GetInstance().superFlyCar)
        {
            GameBuff.GetInstance().superFlyCarState = 1;
            TaskConfig.GetInstance().SetTaskDict(22, 1);
            TaskConfig.GetInstance().SetTaskDict(28, 1);
            AchievementConfig.GetInstance().SetDict(25, 1);
            // Started by name. The coroutine waits one second, shows a prop tip and then calls
            // FlyModel with the prop's flight time.
            StartCoroutine("SuperFlyCar");
            GameBuff.GetInstance().isusedSuperFlyCar = true;
        }//赛车技能：赛车飞行状态
        else if (SkillConfig.GetInstance().carSkill_FlyCarStatus)
        {
            SkillConfig.GetInstance().carSkill_FlyCarStatus = false;
            if (!GameBuff.GetInstance().isUsedAnotherPlayer)
            {
				GLogger.LogError("111111111111111111111111111111111111111111111111111111111111111111GameBuff.GetInstance ().isUsedAnotherPlayer: " + GameBuff.GetInstance ().isUsedAnotherPlayer);
                StartCoroutine("CarSkillFlyCar");
            }
            else
            {
                GameBuff.GetInstance().isUsedAnotherPlayer = false;
            }
        }
        else {
            // With startGameFlyCar set the method returns early, leaving isUsedAnotherPlayer as it
            // was.
            if (GameBuff.GetInstance().startGameFlyCar) {
                return;
            }
            GameBuff.GetInstance().isUsedAnotherPlayer = false;
        }
    }

    /// <summary>
    /// Caches the attract collider, the wheel joints and both wheel ground-check components that
    /// later methods use without null checks.
    /// </summary>
    private void GetUsefulGameobject()
    {
        attractBoxCollider = attractCorn.GetComponent<BoxCollider2D>();
        wheelJoint2D = gameObject.GetComponents<WheelJoint2D>();
        tempIsFgrounded = fwheel.GetComponent<CarWheelF>();
        tempIsBgrounded = bwheel.GetComponent<CarWheelB>();
    }

    /// <summary>
    /// Waits one second, shows the tip with id 44444 and flies for the configured skill flight
    /// time.
    /// </summary>
    IEnumerator CarSkillFlyCar()
    { //赛车技能：赛车飞行状态
        yield return new WaitForSeconds(1f);
        extraProp.CheckExtraPropStatus(44444);  //道具tips
        FlyModel(SkillConfig.GetInstance().carSkill_FlyCarTime); //赛车飞行的时间
    }

    /// <summary>
    /// Waits one second, shows the tip with id 40007 and flies for the prop's flight time.
    /// </summary>
    IEnumerator SuperFlyCar()
    {
        yield return new WaitForSeconds(1f);
        extraProp.CheckExtraPropStatus(40007);
        FlyModel(GameBuff.GetInstance().superFlyCarTimeByProp);
    }

    /// <summary>
    /// Pause is checked first. Any of four game-over flags then stops all per-frame work, including
    /// the distance update.
    /// </summary>
    void Update()
    {
        if (TempValue.GetInstance().isGamePause)
        { //游戏暂停 控制可用性
            return;
        }

        if (isGameOver || TempValue.GetInstance().gameOver || UserInfos.GetInstance().isHitGameOver || UserInfos.GetInstance().isDropCliff)
        {
            return;
        }
        // World x position is stored as the raw distance. CarHorzontialSpeed scales it by 2.618
        // into currentDistance.
        UserInfos.GetInstance().distance = myTransform.position.x;

        // While stone-to-gold is active, the car's x position is recorded once. It is recorded
        // again only after something else clears CarConfig.isLast.
        if (GameBuff.GetInstance().stoneToGoldInGame)
        {
            if (!CarConfig.GetInstance().isLast)
            {
                CarConfig.GetInstance().lastCarPositionX = myTransform.position.x;
                CarConfig.GetInstance().isLast = true;
            }
        }
        WheelIsGround();
        CarJumpState();
        ChangeCarSpriteAlphaValueWhenProtectFinish();
        ChangeCarSpriteAlphaValueWhenProtectFinishAwardLevel();
    }

    /// <summary>
    /// Checks only this component's isGameOver, not the pause or shared game-over flags that Update
    /// checks.
    /// </summary>
    void FixedUpdate()
    {
        if (isGameOver)
        {
            return;
        }
        SetCarMaxSpeedAndRotate();
        SetCarCenterOfMass();
        CarHorzontialSpeed();
    }

    private void WheelIsGround()
    {
        isFgrounded = tempIsFgrounded.isWheelFGrounded;
        isBgrounded = tempIsBgrounded.isWheelBGrounded;

    }

    /// <summary>
    /// Speed the car is heading for. curSpeed is the eased value actually applied to velocity.x.
    /// </summary>
    public float targetSpeed;
    public float curSpeed;

    /// <summary>
    /// Skipped entirely while isCliff is set, which leaves velocity to physics. addSpeedDistance
    /// must be non-zero because it is an integer divisor. Example with addSpeedDistance 500: x =
    /// 191 gives currentDistance 500, 500/500 = 1 equals count, so a boost fires, count becomes 2
    /// and the latch is set. At 501 the remainder is non-zero, so the latch clears, and the next
    /// boost waits for a quotient of 2.
    /// </summary>
    void CarHorzontialSpeed()
    {
        if (!isCliff)
        {
            currentDistance = (int)(UserInfos.GetInstance().distance * 2.618f);

            if (currentDistance / addSpeedDistance == count && !isAddSameScenevelocity)
            { //每500米加一定速度
                count++;
                AddTargetSpeedEvery500mWhenHitStone();
                AddTargetSpeedEvery500mWhenCarIsFlying();
                isAddSameScenevelocity = true;
            }
            else if ((int)(currentDistance % addSpeedDistance) != 0)
            {
                isAddSameScenevelocity = false;
            }

            // Outside flight, targetSpeed is clamped to CarConfig.maxSpeed, so boosts stop adding
            // once the cap is reached. In flight the cap is lifted.
            if (targetSpeed >= CarConfig.GetInstance().maxSpeed && !isFly)
            {
                targetSpeed = CarConfig.GetInstance().maxSpeed;
            }

            CarConfig.GetInstance().targetSpeedX = targetSpeed;

            // Eases by 7 units per second. With a fixedDeltaTime of 0.02 that is 0.14 per step, so
            // going from 0 to 10 takes about 72 steps, roughly 1.4 s.
            curSpeed = Mathf.MoveTowards(curSpeed, targetSpeed, 7f * Time.fixedDeltaTime);
            if (float.IsNaN(curSpeed))
            {
                GLogger.LogError("========curSpeed IsNaN======== " + curSpeed);
            }
            if (float.IsNaN(targetSpeed))
            {
                GLogger.LogError("========targetSpeed IsNaN======== " + targetSpeed);
            }

            // Mirrors curSpeed. JumpHandler uses it as the minimum forward speed after a jump, and
            // SetCarMaxSpeedAndRotate uses it to tell a stopped car from a moving one.
            initCarVelocity = curSpeed;

            speed = myRigid2D.velocity;

            speed.x = initCarVelocity;
            if (speed.x >= CarConfig.GetInstance().maxSpeed && !isFly)
            {
                speed.x = CarConfig.GetInstance().maxSpeed;
            }

            // Only an upper bound on vertical velocity; falling speed is not limited.
            if (speed.y > CarConfig.GetInstance().flyToAwardLevelVelocity) {
                speed.y = CarConfig.GetInstance().flyToAwardLevelVelocity;
            }

            myRigid2D.velocity = speed;

            // Publishes the target speed for other systems: the boss minimum is twice the target,
            // and CarConfig stores both targetSpeedX and carCurrentVelocity.
            BossConfig.GetInstant().minRacingWithCar = targetSpeed * 2;

            CarConfig.GetInstance().carCurrentVelocity = targetSpeed;
        }
    }

    /// <summary>
    /// 只有在行驶过程中碰到障碍物 增加的速度才会保存下来 空中增加的速度不保存
    /// </summary>
    private void AddTargetSpeedEvery500mWhenHitStone()
    {
        // While a stone hit is in effect, the boost goes to TempValue.beforeHitStoneVelocity
        // instead of targetSpeed. In flight nothing is added here, because
        // AddTargetSpeedEvery500mWhenCarIsFlying banks that boost separately.
        if (TempValue.GetInstance().isHitStone)
        {
            TempValue.GetInstance().beforeHitStoneVelocity += sameSceneAddSpeed;
        }
        else
        {
            if (!isFly)
            {
                AddTargetSpeedEvery500m();
            }
        }
    }

    /// <summary>
    /// While the boss is covered, the boost goes to BossConfig.tempBossVelocity; otherwise it goes
    /// to the boss normal speed.
    /// </summary>
    private void AddBossNormalSpeedEvery500mWhenBossIsCovered()
    {
        if (UserInfos.GetInstance().isBossCovered)
        {
            BossConfig.GetInstant().tempBossVelocity += sameSceneAddSpeed;
        }
        else
        { //普通状态boss加速
            AddBossNormalSpeedEvery500m();
        }
    }

    /// <summary>
    /// Runs together with AddTargetSpeedEvery500mWhenHitStone on every boost. It only banks the
    /// step while flying, and FlyDone adds the bank back on landing.
    /// </summary>
    private void AddTargetSpeedEvery500mWhenCarIsFlying()
    {
        if (isFly)
        {
            FlyCarAddSpeed += sameSceneAddSpeed;
        }
    }

    private void AddTargetSpeedEvery500m()
    {
        targetSpeed += sameSceneAddSpeed;
    }

    private void AddBossNormalSpeedEvery500m()
    {
        BossConfig.GetInstant().normalSpeed += sameSceneAddSpeed;
    }


    /// <summary>
    /// Replaces the vertical velocity with the configured jump velocity and keeps the horizontal
    /// part.
    /// </summary>
    void CarVerticalSpeed()
    {
        tempJump = myRigid2D.velocity;
        tempJump.y = CarConfig.GetInstance().jumpVelocity;
        myRigid2D.velocity = tempJump;
    }

    /// <summary>
    /// Reapplied every physics step, so the local centre of mass stays at (-0.13, -0.13), slightly
    /// behind and below the body origin.
    /// </summary>
    void SetCarCenterOfMass()
    {
        float x = -0.13f;
        myRigid2D.centerOfMass = new Vector2(x, x);
    }

    /// <summary>
    /// Casts a 3D physics ray from the main camera through the tap. A jump happens only when the
    /// ray hits no 3D collider at all. A hit on one of the listed names returns early, and a hit on
    /// any other collider also skips the jump. Taps are ignored while dropping off a cliff.
    /// </summary>
    void CarJumpState()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Physics.Raycast(ray, out hit);
            if (hit.collider != null)
            {
                if (hit.collider.name == "UIRoot"
                    || hit.collider.name == "GamePauseWindow(Clone)"
                    || hit.collider.name == "Panel"
                    || hit.collider.name == "PauseBtn"
                    || hit.collider.name == "BtnAcc"
                    || hit.collider.name == "Resume"
                    || hit.collider.name == "Exit"
                    || hit.collider.name == "Restart"
                    || hit.collider.name == "ChildCollider"
                    || hit.collider.name == "Cube"
                   )
                {
                    return;
                }

            }
            else
            {
                if (!UserInfos.GetInstance().isDropCliff) //下悬崖状态 屏蔽点击事件
                {
                    JumpHandler();
                }
            }
        }
    }

    /// <summary>
    /// Ignored while flying, while jumps are stopped, or in an award level. A ground contact or
    /// isClickJump resets the chain. Tap 1 is a ground jump that sets second_jump_status. Tap 2 in
    /// the air is a double jump, and it arms third_jump_status if the skill is present. Tap 3 is a
    /// triple jump that clears both flags. Further taps in the air only nudge rotation.
    /// </summary>
    public void JumpHandler()
    {
        if ((isFly) || (CarConfig.GetInstance().isStopJump) || UserInfos.GetInstance().canNotJumpWhenAwardLevel)
        {
            return;
        }

        SetTransformRotation();
        // Stops any jump still holding gravity at zero, so a new jump starts from restored gravity
        // and zero vertical speed.
        if (isFgrounded || isBgrounded || CarConfig.GetInstance().isClickJump)
        {
            StopJumpCoroutine();
            second_jump_status = false;
            third_jump_status = false;
        }

        if ((isFgrounded || isBgrounded || CarConfig.GetInstance().isClickJump) && !second_jump_status)
        {
            AddForceToJump();

            CarConfig.GetInstance().isClickJump = false;
            // Clears both the cached ground flags and the wheel components' flags. Until a wheel
            // reports ground again, the next tap goes to the double-jump branch.
            tempIsFgrounded.isWheelFGrounded = false;
            tempIsBgrounded.isWheelBGrounded = false;
            isFgrounded = false;
            isBgrounded = false;

            second_jump_status = true;


            AddCarJumpTimes();

            // Raises horizontal velocity to the eased speed if the jump left the car slower than
            // that.
            if (myRigid2D.velocity.x < initCarVelocity)
            {
                myRigid2D.velocity = new Vector2(initCarVelocity, myRigid2D.velocity.y);
            }
        }
        else if (second_jump_status)
        {
            StopJumpCoroutine();
            AudioMngr.GetInstance().PlayCarEffect("GameEffect/vehicle_jump");
            AddForceToJump();
            // Takes the jump effect from ItemPool by name and parents it under the car at the
            // jumpAnim offset.
            GameObject obj = NGUITools.AddToChild(gameObject, ItemPool.GetInstance().GetItem("JumpAnimtions"));
            obj.transform.localPosition = jumpAnim.localPosition;
            second_jump_status = false;
            AddCarJumpTimes();
            if (SkillConfig.GetInstance().thirdJump)
            {
                third_jump_status = true;
            }

            AchievementConfig.GetInstance().SetDict(13, 1);
        }
        else if (third_jump_status && !second_jump_status)
        {
            StopJumpCoroutine();
            AudioMngr.GetInstance().PlayCarEffect("GameEffect/vehicle_jump");
            AddForceToJump();
            GameObject obj = NGUITools.AddToChild(gameObject, ItemPool.GetInstance().GetItem("JumpAnimtions"));
            obj.transform.localPosition = jumpAnim.localPosition;
            second_jump_status = false;
            third_jump_status = false;
            AddCarJumpTimes();

            AchievementConfig.GetInstance().SetDict(14, 1);
        }
        SetTransformRotation();
    }

    /// <summary>
    /// Zeroes both wheels' vertical velocity while the Jump coroutine launches the body, so every
    /// part starts the jump without leftover vertical motion.
    /// </summary>
    private void AddForceToJump()
    {
        StartCoroutine("Jump");
        fwheel.rigidbody2D.velocity = new Vector2(fwheel.rigidbody2D.velocity.x, 0f);
        bwheel.rigidbody2D.velocity = new Vector2(bwheel.rigidbody2D.velocity.x, 0f);
    }

    /// <summary>
    /// Stops Jump by name, which only works because Jump is started by name. Gravity is restored
    /// here because an interrupted Jump would otherwise leave gravityScale at 0.
    /// </summary>
    private void StopJumpCoroutine()
    {
                StopCoroutine("Jump");
            myRigid2D.gravityScale = defaultGravityScale;
            myRigid2D.velocity = new Vector2(myRigid2D.velocity.x, 0f);
            timer = 0;
    }

    /// <summary>
    /// Zeroes gravity and sets the vertical velocity to jumpVelocity. Yielding 0 waits one frame
    /// until timer passes jumpTime, and then gravity returns to defaultGravityScale.
    /// </summary>
    IEnumerator Jump()
    {
        myRigid2D.gravityScale = 0f;
        myRigid2D.velocity = new Vector2(myRigid2D.velocity.x, 0f);
        myRigid2D.velocity = new Vector2(myRigid2D.velocity.x, CarConfig.GetInstance().jumpVelocity);
        timer = 0;
        while (timer < jumpTime)
        {
            timer += Time.deltaTime;
            yield return 0;
        }
        myRigid2D.gravityScale = defaultGravityScale;
    }

    /// <summary>
    /// Counts every ground, double and triple jump in the shared CarConfig.
    /// </summary>
    void AddCarJumpTimes()
    {
        CarConfig.GetInstance().jumpTimes++;
    }

    /// <summary>
    /// Euler z is in 0..360. A value between 180 and 350 is a clockwise tilt of more than 10°, and
    /// it gets positive torque (i = 1). A value between 10 and 180 is a counter-clockwise tilt, and
    /// it gets negative torque. Inside ±10° nothing is applied. When initCarVelocity is 0, spin is
    /// stopped instead of corrected. Either way the rotation then eases toward upright.
    /// </summary>
    void SetCarMaxSpeedAndRotate()
    {
       
        if (myTransform.rotation.eulerAngles.z <= 350 && myTransform.rotation.eulerAngles.z >= 180)
        {
            if (initCarVelocity == 0)
            {

                SetMyRigid2DZero();
                SetTransformRotation();

            }
            else
            {

                SetMyRigid2DToBalance(1);
                SetTransformRotation();
            }
        }

        if (myTransform.rotation.eulerAngles.z >= 10 && myTransform.rotation.eulerAngles.z <= 180)
        {
            if (initCarVelocity == 0)
            {

                SetMyRigid2DZero();
                SetTransformRotation();
            }
            else
            {

                SetMyRigid2DToBalance(-1);
                SetTransformRotation();
            }
        }
    }

    /// <summary>
    /// Removes angular drag and stops any spin without pushing back.
    /// </summary>
    private void SetMyRigid2DZero()
    {
        myRigid2D.angularDrag = 0f;
        myRigid2D.angularVelocity = 0f;
        myRigid2D.AddTorque(0f);
    }

    /// <summary>
    /// Stops the current spin, then applies a large torque and angular drag scaled by the sign i,
    /// which sets the direction of the push.
    /// </summary>
    private void SetMyRigid2DToBalance(int i)
    {
        myRigid2D.angularDrag = 1000f * i;
        myRigid2D.angularVelocity = 0f;
        myRigid2D.AddTorque(60000f * i);
    }

    /// <summary>
    /// Eases rotation toward upright. When called from FixedUpdate, Time.deltaTime equals
    /// fixedDeltaTime. With 0.02 that gives t = 0.14, so each call closes 14% of the remaining
    /// angle.
    /// </summary>
    private void SetTransformRotation()
    {
        myTransform.rotation = Quaternion.Lerp(myTransform.rotation, Quaternion.identity, Time.deltaTime * rotationSpeed);
    }

    /// <summary>
    /// Entry is ignored while already flying, which keeps the ground speed saved in changeFlySpeed
    /// from being overwritten by the fly speed. Wheel and pickup colliders are disabled, the magnet
    /// is closed, the body becomes kinematic, and speed jumps straight to UserInfos.flyCarVelocity
    /// without easing. isFly also lifts the maxSpeed cap. RaiseUp and Wait then run in parallel.
    /// </summary>
    public void FlyModel(float flyTime, bool IsPalyEffect = true)
    {
        if (isFly)
        {
            return;
        }
        tempIsFgrounded.CloseCircleCollider2D();
        tempIsBgrounded.CloseCircleCollider2D();

        //关闭磁铁
        GameController.instance.CloseMagnet();

        AchievementConfig.GetInstance().SetDict(15, 1);

        myTransform.rotation = Quaternion.identity;
        SetCarFlyingStatus(false);
        SetStarwFalseWhenFlying(false);
        CarConfig.GetInstance().flyTimes++;
        myRigid2D.isKinematic = true;
        float up = 2f;
        SetFlyWheel();
        changeFlySpeed = targetSpeed;
        float flySpeed = UserInfos.GetInstance().flyCarVelocity;
        targetSpeed = flySpeed;
        curSpeed = flySpeed;
        CarConfig.GetInstance().isFlying = true;
        isFly = true;
        FlyWheelBLight.SetActive(true);
        FlyWheelFLight.SetActive(true);
        StartCoroutine(RaiseUp(up));
        StartCoroutine(Wait(flyTime));
        if (IsPalyEffect)
        {
            AudioMngr.GetInstance().PlayFlyCarEffect("GameEffect/vehicle_flying");
        }
    }

    /// <summary>
    /// Raises the car by y/20 (0.1 for y = 2) every 0.01 s until it passes y, then snaps it to
    /// exactly y. A car that already starts above y skips the loop and is snapped down to y. The
    /// fly animation appears only after the snap.
    /// </summary>
    IEnumerator RaiseUp(float y)
    {
        float count = 20;
        while (myTransform.position.y <= y)
        {
            yield return new WaitForSeconds(0.01f);
            myTransform.position += Vector3.up * (y / count);
        }
        if (myTransform.position.y >= y)
        {
            myTransform.position = new Vector3(myTransform.position.x, y, myTransform.position.z);
            flyCarSpeed.ShowCarFlyAnim(true);
            FlyWheelBLight.SetActive(false);
            FlyWheelFLight.SetActive(false);
        }
    }

    /// <summary>
    /// Holds flight for waitTime seconds, then lands the car through FlyDone.
    /// </summary>
    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        FlyDone();
    }

    /// <summary>
    /// Restores the grounded state: wheel colliders, non-kinematic body, pickup and hit colliders,
    /// and motors off. Speed becomes the saved ground speed plus boosts banked in flight; e.g.
    /// leaving at 8 with two 0.5 boosts lands at 9. Whichever buff or skill caused the flight is
    /// cleared. Death-flight variants end in DeathCar. Walking on cliffs is allowed for 2.5 s, and
    /// destroyOthers stays active for 0.6 s.
    /// </summary>
    void FlyDone()
    {
        if (CarConfig.GetInstance().isDeath)
        {
            CarConfig.GetInstance().isDeath = false;
        }

        tempIsFgrounded.OpenCircleCollider2D();
        tempIsBgrounded.OpenCircleCollider2D();

        CarConfig.GetInstance().canNotClickSkillBtnAcc = false;
        CarConfig.GetInstance().isHitByFire = false;
        CarConfig.GetInstance().isHitBabyPigAgain = false;

        myTransform.rotation = Quaternion.identity;
        myRigid2D.isKinematic = false;
        SetCarFlyingStatus(true);
        cellectObject.enabled = true;
        attractBoxCollider.enabled = true;

        SetFlyDoneWheel();

        // A saved ground speed of zero is logged, because the car would otherwise land with only
        // the banked boosts.
        if (changeFlySpeed == 0)
        {
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>changeFlySpeed0000000000000000>>>>>>>>>>>>>>>>>>>>>>");
        }

        targetSpeed = changeFlySpeed + FlyCarAddSpeed;
        curSpeed = changeFlySpeed + FlyCarAddSpeed;
        FlyCarAddSpeed = 0;

        flyCarSpeed.ShowCarFlyAnim(false);
        FlyWheelBLight.SetActive(false);
        FlyWheelFLight.SetActive(false);
        SetStarwFalseWhenFlying(false);
        CarConfig.GetInstance().isFlying = false;

        isFly = false;

        // Landing also clears the shared pause flag, so Update resumes after flight.
        TempValue.GetInstance().isGamePause = false;

        CarConfig.GetInstance().isClickBthToFly = false;
        CarConfig.GetInstance().isStopJump = false;
        CarConfig.GetInstance().cleanBtcAcc = false;

        CarConfig.GetInstance().isAccFly = true;

        if (GameBuff.GetInstance().isusedSuperFlyCar)
        {
            GameBuff.GetInstance().superFlyCar = false;
        }
        if (SkillConfig.GetInstance().carSkill_FlyCarStatus)
        {
            SkillConfig.GetInstance().carSkill_FlyCarStatus = false;
        }
        if (GameBuff.GetInstance().isUsedStartGameFlyCar)
        {
            GameBuff.GetInstance().isUsedStartGameFlyCar = false;
            GameBuff.GetInstance().startGameFlyCar = false;
        }
        if (GameBuff.GetInstance().finialedFlyCar)
        {
            GameBuff.GetInstance().finialedFlyCar = false;
            GameBuff.GetInstance().finialFlyCar = false;
            CarConfig.GetInstance().canNotClickSkillBtnAcc = true;
            GameController.instance.DeathCar();
        }

        if (GameBuff.GetInstance().isUsedDeathFlyCar)
        {
            GameBuff.GetInstance().isUsedDeathFlyCar = false;
            CarConfig.GetInstance().canNotClickSkillBtnAcc = true;
            GameController.instance.DeathCar();
        }
        if (SkillConfig.GetInstance().carSkill_DeathFlyCarStatus)
        {
            SkillConfig.GetInstance().carSkill_DeathFlyCarStatus = false;
        }

        SetWheelCircleTrue();

        AudioMngr.GetInstance().StopFlyCarEffect();
        CarConfig.GetInstance().carCanWalkOnTheCliff = true;

        destroyOthers.SetActive(true);
        StartCoroutine("CarCanWalkOnTheCliff");
        StartCoroutine("DestroyOthers");
    }

    /// <summary>
    /// Turns off both wheels' CircleCollider2D directly, bypassing the wheel components.
    /// </summary>
    public void SetWheelCircleFalse() 
    {
        fwheel.GetComponent<CircleCollider2D>().enabled = false;
        bwheel.GetComponent<CircleCollider2D>().enabled = false;
    }

    /// <summary>
    /// FlyDone calls this after the wheel components' OpenCircleCollider2D calls, so both circle
    /// colliders end up enabled.
    /// </summary>
    public void SetWheelCircleTrue()
    {
        fwheel.GetComponent<CircleCollider2D>().enabled = true;
        bwheel.GetComponent<CircleCollider2D>().enabled = true;
    }

    /// <summary>
    /// Keeps CarConfig.carCanWalkOnTheCliff true for 2.5 s after landing.
    /// </summary>
    IEnumerator CarCanWalkOnTheCliff()
    {
        yield return new WaitForSeconds(2.5f);

        CarConfig.GetInstance().carCanWalkOnTheCliff = false;
    }

    IEnumerator DestroyOthers()
    {
        yield return new WaitForSeconds(0.6f);
        destroyOthers.SetActive(false);
    }

    /// <summary>
    /// Passing false disables attraction, mouse, monster, collection and brick colliders for
    /// flight. Passing true turns them all back on.
    /// </summary>
    void SetCarFlyingStatus(bool isActive)
    {
        attractBoxCollider.enabled = isActive;
        stopEatMouse.enabled = isActive;
        attractCorn.SetActive(isActive);
        carHitMidMonster.enabled = isActive;
        chessColliderToPressMidMonster.enabled = isActive;
        cellectObject.enabled = isActive;
        hitBrickBoxCollider.enabled = isActive;
    }

    /// <summary>
    /// Acts only on a star that is currently active. Passing false hides it, and passing true
    /// leaves it as it is.
    /// </summary>
    void SetStarwFalseWhenFlying(bool isFalse)
    {
        if (starw.activeInHierarchy)
        {
            starw.SetActive(isFalse);
        }
    }

    /// <summary>
    /// Turns the wheel motors on for flight.
    /// </summary>
    void SetFlyWheel()
    {
        SetTwoWheelsStatus(true, -0.735f);
    }

    void SetFlyDoneWheel()
    {
        SetTwoWheelsStatus(false, -0.672f);
    }

    /// <summary>
    /// Always switches the front and back joint motors. The third joint is switched only for Car7,
    /// the only car with a middle wheel.
    /// </summary>
    void SetTwoWheelsStatus(bool isUseMotor, float dis)
    {
        wheelJoint2D[0].useMotor = isUseMotor;
        wheelJoint2D[1].useMotor = isUseMotor;
        if (currentCarName == "Car7")
        {
            wheelJoint2D[2].useMotor = isUseMotor;
        }
    }

    /// <summary>
    /// The driver sprite is set before the car sprite, because SetCarSprite positions the driver.
    /// Skills come from the driver prop and from UserInfos.carNowPropId. InitCurrentCarSkill is not
    /// called here; Start calls it afterwards.
    /// </summary>
    public void SetCarSkin()
    {
        //改变皮肤
        SetDriverSprite(CarConfig.GetInstance().driverIcon);
        SetCarSprite(CarConfig.GetInstance().carIcon);


        InitPlayerSkills();
        InitCarSkill(UserInfos.GetInstance().carNowPropId);
    }

    /// <summary>
    /// Loads GameProp/Driver/&lt;first token&gt;. If no sprite has that name, Resources.Load
    /// returns null and the renderer gets a null sprite. Driver1 marks the role as original in
    /// GuidePayManage.
    /// </summary>
    private void SetDriverSprite(string skin)
    {
        tempSkin = skin.Split(subLineSplit);
        Sprite sp = Resources.Load<Sprite>("GameProp/Driver/" + tempSkin[0]);
        CurrentDriver = tempSkin[0];
        if (CurrentDriver == "Driver1")
        {
            GuidePayManage.GetInstance().isOriginalRole = true;
        }
        else
        {
            GuidePayManage.GetInstance().isOriginalRole = false;
        }
        SetDriversAnimation(tempSkin[0]);
		driver.GetComponent<SpriteRenderer>().sprite = sp;
    }

    /// <summary>
    /// Maps Driver1..Driver6 to animation index 1..6. Any other name leaves
    /// TempValue.driverAnimIndex unchanged.
    /// </summary>
    private void SetDriversAnimation(string str)
    {
        switch (str)
        {
            case "Driver1":
                SetDriverAnimIndex(1);
                break;
            case "Driver2":
                SetDriverAnimIndex(2);
                break;
            case "Driver3":
                SetDriverAnimIndex(3);
                break;
            case "Driver4":
                SetDriverAnimIndex(4);
                break;
            case "Driver5":
                SetDriverAnimIndex(5);
                break;
            case "Driver6":
                SetDriverAnimIndex(6);
                break;
            default:
                break;
        }

    }

    private void SetDriverAnimIndex(int index)
    {
        TempValue.GetInstance().driverAnimIndex = index;
    }

    /// <summary>
    /// The sprite must exist under GameProp/Car/ because its name is read. Car1 marks the car as
    /// original. The sprite name then selects the per-car layout and the driver offset.
    /// </summary>
    private void SetCarSprite(string skin)
    {
        tempSkin = skin.Split(subLineSplit);
        Sprite sp = Resources.Load<Sprite>("GameProp/Car/" + tempSkin[0]);
		carBody.GetComponent<SpriteRenderer>().sprite = sp;
        if (sp.name == "Car1")
        {
            GuidePayManage.GetInstance().isOriginalCar = true;
        }
        else
        {
            GuidePayManage.GetInstance().isOriginalCar = false;
        }
        Vector2 vec = new Vector2();
        vec = GetDriverIconPosition(sp.name);
        SetDriverPosition(vec);


    }

    /// <summary>
    /// Receives a car sprite name, not a driver icon. Besides returning the driver offset, it sets
    /// currentCarName, joint anchors, fly light positions, the monster press collider and the wheel
    /// sprites. Null or an unknown name returns (0, 0) and changes nothing. Cases 0–5 hide the
    /// middle wheel and disable the third joint, and only case 6 enables them and moves the wheel
    /// parents. Only cases 2, 4, 5 and 6 move mousePosition.
    /// </summary>
    public Vector2 GetDriverIconPosition(string driverIcon)
    {
        Vector2 vec = new Vector2();
        if (driverIcon != null)
        {
            if (cm == null)
            {
                cm = new Dictionary<string, int>() { { "Car1", 0 }, { "Car2", 1 }, 
                { "Car3", 2 }, { "Car4", 3 },
                { "Car5", 4 }, { "Car6", 5 },{ "Car7", 6 } };
            }
            int result;
            if (cm.TryGetValue(driverIcon, out result))
            {
                switch (result)
                {
                    case 0:
                        currentCarName = "Car1";
                        midWheel.SetActive(false);
                        vec = new Vector2(0.07f, 0.128f);
                        wheelJoint2D[0].anchor = new Vector2(0.6150017f, -0.5489998f);
                        wheelJoint2D[1].anchor = new Vector2(-0.4150009f, -0.5489998f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.368f, -0.794f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-0.653f, -0.785f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
						Sprite wheel1 = Resources.Load<Sprite>("GameProp/Wheel/Tire1");
						wheelf.sprite = wheel1;
						wheelb.sprite = wheel1;
                        break;
                    case 1:
                        currentCarName = "Car2";
                        midWheel.SetActive(false);
                        vec = new Vector2(-0.02f, 0.22f);
                        wheelJoint2D[0].anchor = new Vector2(0.6349983f, -0.5240002f);
                        wheelJoint2D[1].anchor = new Vector2(-0.8440018f, -0.5240002f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.410f, -0.750f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-1.09f, -0.76f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
						Sprite wheel2 = Resources.Load<Sprite>("GameProp/Wheel/Tire1");
						wheelf.sprite = wheel2;
						wheelb.sprite = wheel2;
                        break;
                    case 2:
                        currentCarName = "Car3";
                        midWheel.SetActive(false);
                        vec = new Vector2(-0.204f, 0.238f);
                        wheelJoint2D[0].anchor = new Vector2(0.6150017f, -0.5489998f);
                        wheelJoint2D[1].anchor = new Vector2(-0.4150009f, -0.5489998f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.380f, -0.770f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-0.653f, -0.785f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
                        mousePosition.localPosition = new Vector3(1.394f, -0.484f, 1f);
						Sprite wheel3 = Resources.Load<Sprite>("GameProp/Wheel/Tire6");
						wheelf.sprite = wheel3;
						wheelb.sprite = wheel3;
                        break;
                    case 3:
                        currentCarName = "Car4";
                        midWheel.SetActive(false);
                        vec = new Vector2(0.128f, 0.151f);
                        wheelJoint2D[0].anchor = new Vector2(0.9249992f, -0.605f);
                        wheelJoint2D[1].anchor = new Vector2(-0.9339981f, -0.605f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.706f, -0.794f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-1.15f, -0.813f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
						Sprite wheel4 = Resources.Load<Sprite>("GameProp/Wheel/Tire1");
						wheelf.sprite = wheel4;
						wheelb.sprite = wheel4;
                        break;
                    case 4:
                        currentCarName = "Car5";
                        midWheel.SetActive(false);
                        vec = new Vector2(0.005f, 0.336f);
                        wheelJoint2D[0].anchor = new Vector2(0.3479996f, -0.577f);
                        wheelJoint2D[1].anchor = new Vector2(-0.6360016f, -0.577f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.132f, -0.794f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-0.847f, -0.785f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
                        mousePosition.localPosition = new Vector3(1.527f, -0.583f, 1f);
						Sprite wheel5 = Resources.Load<Sprite>("GameProp/Wheel/Tire1");
						wheelf.sprite = wheel5;
						wheelb.sprite = wheel5;
                        break;
                    case 5:
                        currentCarName = "Car6";
                        midWheel.SetActive(false);
                        vec = new Vector2(-0.008f, 0.101f);
                        wheelJoint2D[0].anchor = new Vector2(0.723999f, -0.658f);
                        wheelJoint2D[1].anchor = new Vector2(-0.8520012f, -0.658f);
                        wheelJoint2D[2].enabled = false;
                        FlyWheelFLight.transform.localPosition = new Vector3(0.482f, -0.868f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-1.069f, -0.859f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.307f, -0.703f, 0);
                        mousePosition.localPosition = new Vector3(1.514f, -0.559f, 1f);
						Sprite wheel6 = Resources.Load<Sprite>("GameProp/Wheel/Tire1");
						wheelf.sprite = wheel6;
						wheelb.sprite = wheel6;
                        break;
                    case 6:
                        currentCarName = "Car7";
                        midWheel.SetActive(true);
                        wheelJoint2D[2].enabled = true;
                        vec = new Vector2(0.04f, 0.16f);
                        wheelJoint2D[0].anchor = new Vector2(0.8279998f, -0.575f);
                        wheelJoint2D[1].anchor = new Vector2(-1.01f, -0.5599999f);
                        wheelJoint2D[2].anchor = new Vector2(-0.4530001f, -0.56f);
                        FlyWheelFLight.transform.localPosition = new Vector3(0.600f, -0.800f, -1.1f);
                        FlyWheelBLight.transform.localPosition = new Vector3(-1.02f, -0.800f, -1.1f);
                        chessColliderToPressMidMonster.transform.localPosition = new Vector3(0.24f, -0.670f, 0);
                        mousePosition.localPosition = new Vector3(1.514f, -0.559f, 1f);

                        wheelf.transform.parent.localPosition = new Vector3(0.828f, -0.575f, 0f);
                        midWheel.transform.localPosition = new Vector3(-0.453f, -0.560f, 0f);
                        wheelb.transform.parent.localPosition = new Vector3(-1.01f, -0.56f, 0f);

						Sprite wheel7 = Resources.Load<Sprite>("GameProp/Wheel/Tire7");
						wheelf.sprite = wheel7;
						wheelb.sprite = wheel7;
						wheelMid.sprite = wheel7;
                        break;
                    default:
                        break;
                }
            }
        }
        return vec;
    }

    /// <summary>
    /// Offsets the driver inside the car. For Driver1..Driver6 the avatar name becomes the sprite
    /// name plus "_icon", e.g. "Driver3" gives "Driver3_icon". Other names leave playerTouXiangName
    /// unchanged.
    /// </summary>
    private void SetDriverPosition(Vector2 vec)
    {
		driver.transform.localPosition = new Vector3(vec.x, vec.y, 0);
        switch (driver.sprite.name)
        {
            case "Driver1":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
                break;
            case "Driver2":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
				break;
            case "Driver3":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
				break;
            case "Driver4":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
				break;
            case "Driver5":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
				break;
            case "Driver6":
				UserInfos.GetInstance().playerTouXiangName = string.Format("{0}{1}",driver.sprite.name,"_icon");
				break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the same first-token rule as the other skins. It changes only the front and back
    /// wheels, not the middle one.
    /// </summary>
    private void SetWheelSprite(string skin)
    {
        tempSkin = skin.Split(subLineSplit);
        Sprite sp = Resources.Load<Sprite>("GameProp/Wheel/" + tempSkin[0]);
		wheelf.sprite = sp;
		wheelb.sprite = sp;
    }

    /// <summary>
    /// Reloads the speed config, which sets targetSpeed back to the base value for the new scene.
    /// </summary>
    public void ResetCarVelocityInNextScene()
    {
        SetCarInitCongfig();
    }

    private void DontHitMidMonster(bool flag)
    {
        carHitMidMonster.enabled = flag;
    }

    /// <summary>
    /// Sets curSpeed and targetSpeed straight to stopSpeed without easing and locks rotation
    /// through fixedAngle. Both branches do this.
    /// </summary>
    public void HitMiddleMonsterCarStopTime(float stopSpeed,bool isfixedAngle)
    {
        if (isfixedAngle)
        {
            curSpeed = stopSpeed;
            targetSpeed = stopSpeed;
            myRigid2D.fixedAngle = true;
        }
        else if(!isfixedAngle)
        {
            curSpeed = stopSpeed;
            targetSpeed = stopSpeed;
            myRigid2D.fixedAngle = true;
        }


    }

    /// <summary>
    /// Right after a revive, monster hits, the attraction object and the monster press collider are
    /// turned off.
    /// </summary>
    public void NewCarJustRelifeConfig()
    {
        DontHitMidMonster(false);
        attractCorn.SetActive(false);
        chessColliderToPressMidMonster.enabled = false;
    }

    public void NewCarAfterWaitForSecondsConfig()
    {
        attractCorn.SetActive(true);
    }

    public void IsOpenStoneToGold(bool isShow)
    {
        stoneToGold.SetActive(isShow);
    }

    /// <summary>
    /// Turning on starts SuperSun's move coroutine on SuperSun itself, so it runs on that object's
    /// lifetime.
    /// </summary>
    public void IsOpenSuperStatus(bool isShow)
    {
        if (isShow)
        {
            AchievementConfig.GetInstance().SetDict(17, 1);
            SuperSun.instance.SetPosition(myTransform);
            SuperSun.instance.StartCoroutine(SuperSun.instance.MoveToTargetObj(myTransform));
        }
        else
        {
            SuperSun.instance.HideSelf();
        }
    }

    /// <summary>
    /// Records an achievement only when the magnet is turned on.
    /// </summary>
    public void IsOpenMagnetStatus(bool isShow)
    {
        if (isShow)
        {
            AchievementConfig.GetInstance().SetDict(18, 1);
        }
        magnet.SetActive(isShow);
    }

    //打开保护状态特殊职业技能
    public void OpenProtectStatus()
    {
        // Acts only while the special-class flag is set. It marks the car protecting, disables the
        // mouse collider and shows the shield object.
        if (SkillConfig.GetInstance().protectStatusBySpecialClass)
        {
            CarConfig.GetInstance().isProtecting = true;
            IsOpenEatMouseInProtectStatus(false);
            superPosition.SetActive(true);
        }
    }

    /// <summary>
    /// Acts only while the special-class flag is still set, and clears it. Hit colliders are
    /// disabled. Unless the car is dropping off a cliff, the 3 s blink starts and turns them back
    /// on when it ends.
    /// </summary>
    public void CloseProtectStatus()
    {
        if (SkillConfig.GetInstance().protectStatusBySpecialClass)
        {
            SkillConfig.GetInstance().protectStatusBySpecialClass = false;
            CarConfig.GetInstance().isProtecting = false;
            IsOpenEatMouseInProtectStatus(true);
            superPosition.SetActive(false);
            if (!UserInfos.GetInstance().isDropCliff)
            {//不碰monster 无敌后显示
                isChangeCarAlpha = true;
            }
            CanHitObstacleAndEnemy(false);
        }
    }

    /// <summary>
    /// Same as OpenProtectStatus, but keyed on the prop flag, and it also sets superProtectState to
    /// 1.
    /// </summary>
    public void OpenProtectStatusByProp()
    {
        if (GameBuff.GetInstance().superProtect)
        {
            CarConfig.GetInstance().isProtecting = true;
            IsOpenEatMouseInProtectStatus(false);
            superPosition.SetActive(true);
            GameBuff.GetInstance().superProtectState = 1;
        }
    }

    /// <summary>
    /// Same closing sequence as CloseProtectStatus, keyed on and clearing the prop flag.
    /// </summary>
    public void CloseProtectStatusByProp()
    {
        if (GameBuff.GetInstance().superProtect)
        {
            GameBuff.GetInstance().superProtect = false;
            CarConfig.GetInstance().isProtecting = false;
            IsOpenEatMouseInProtectStatus(true);
            superPosition.SetActive(false);
            if (!UserInfos.GetInstance().isDropCliff)
            {//不碰monster 无敌后显示
                isChangeCarAlpha = true;
            }
            CanHitObstacleAndEnemy(false);
        }
    }

    //道具使用扣帽子 进入无敌状态
    public void OpenProtectStatusInGame()
    {
        // Same as OpenProtectStatus, keyed on the in-game protection flag.
        if (GameBuff.GetInstance().protectInGame)
        {
            CarConfig.GetInstance().isProtecting = true;
            IsOpenEatMouseInProtectStatus(false);
            superPosition.SetActive(true);
        }
    }

    /// <summary>
    /// Same closing sequence, keyed on and clearing the in-game protection flag.
    /// </summary>
    public void CloseProtectStatusInGame()
    {
        if (GameBuff.GetInstance().protectInGame)
        {
            GameBuff.GetInstance().protectInGame = false;
            CarConfig.GetInstance().isProtecting = false;
            IsOpenEatMouseInProtectStatus(true);
            superPosition.SetActive(false);
            if (!UserInfos.GetInstance().isDropCliff)
            {//不碰monster 无敌后显示
                isChangeCarAlpha = true;
            }
            CanHitObstacleAndEnemy(false);
        }
    }

    //护盾状态下不能吃mouse
    private void IsOpenEatMouseInProtectStatus(bool isShow)
    {
        if (SkillConfig.GetInstance().ignoreMouse)
        {
            return;
        }
        stopEatMouse.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Counts 3 s down by frame time while blinking. At the end it restores hit colliders and full
    /// alpha and resets both timers for the next use.
    /// </summary>
    private void ChangeCarSpriteAlphaValueWhenProtectFinish()
    {
        if (isChangeCarAlpha)
        {
            showCarAlphaTime -= Time.deltaTime;
            if (showCarAlphaTime < 0)
            {
                isChangeCarAlpha = false;
                CanHitObstacleAndEnemy(true);
                showCarAlphaTime = 3f;
                splashTime = 0;
                SpriteAlphaValue(origialColor);
            }
            else
            {
                ChangeCarAlpha();
            }
        }
    }

    /// <summary>
    /// One 0.6 s cycle: alpha 0.1 for the first 0.2 s, then 0.7 until 0.4 s. Between 0.4 and 0.6 s
    /// nothing is set, so it stays at 0.7. Past 0.6 s it goes fully opaque and the cycle restarts.
    /// Example: splashTime 0.5 keeps 0.7, and 0.61 resets.
    /// </summary>
    private void ChangeCarAlpha()
    {
        if (isChangeCarAlpha)
        {
            splashTime += Time.deltaTime;
            if (splashTime < 0.2f)
            {
                SpriteAlphaValue(hideColor);
            }
            else if (splashTime >= 0.2f && splashTime <= 0.4f)
            {
                SpriteAlphaValue(showColor);
            }
            else if (splashTime > 0.6f)
            {
                splashTime = 0;
                SpriteAlphaValue(origialColor);
            }
        }

    }

    /// <summary>
    /// Cancels both blinks and restores all alpha values. Only the award-level branch stops its
    /// coroutine, clears exitAwardLevel and re-enables hit colliders.
    /// </summary>
    public void OrigialCarAlpha() 
    {
        showCarAlphaTime = 3f;
        splashTime = 0;
        isChangeCarAlpha = false;
		hideColor = 0.1f;
		showColor = 0.7f;
		origialColor = 1f;

        SpriteAlphaValue(origialColor);

        if (isChangeCarAlphaAwardLevel) {
            isChangeCarAlphaAwardLevel = false;
            StopCoroutine("WaitATimeWhenLeaveAwardLevel");
            CarConfig.GetInstance().exitAwardLevel = false;
            CanHitObstacleAndEnemy(true);
        }
    }

    /// <summary>
    /// Applies the same alpha to driver, body and wheels. The middle wheel is included only for
    /// Car7, the only car that shows it.
    /// </summary>
    private void SpriteAlphaValue(float value)
    {
        Color gbCarDriver = driver.color;
        gbCarDriver.a = value;
        driver.color = gbCarDriver;

        Color gbCar = carBody.color;
        gbCar.a = value;
        carBody.color = gbCar;

        Color gbWheelF = wheelf.color;
        gbWheelF.a = value;
        wheelf.color = gbWheelF;

        Color gbWheelB = wheelb.color;
        gbWheelB.a = value;
        wheelb.color = gbWheelB;

        if (currentCarName == "Car7")
        {
            Color gbWheelMid = wheelMid.color;
            gbWheelMid.a = value;
            wheelMid.color = gbWheelMid;
        }
    }

    /// <summary>
    /// Toggles only the monster-hit and brick colliders. Collection and attraction are left alone.
    /// </summary>
    public void CanHitObstacleAndEnemy(bool isHit)
    {
        carHitMidMonster.enabled = isHit;
        hitBrickBoxCollider.enabled = isHit;
    }

    /// <summary>
    /// Saves the current target in currentVelocity, stops the body and makes it kinematic, and
    /// disables pickup and monster colliders. Setting isGameOver halts both Update and FixedUpdate
    /// until a revive coroutine clears it.
    /// </summary>
    public void HideCar() 
    {
        currentVelocity = targetSpeed;
        targetSpeed = 0;
        curSpeed = 0;
        myRigid2D.velocity = Vector2.zero;
        myRigid2D.isKinematic = true;
        carHitMidMonster.enabled = false;
        chessColliderToPressMidMonster.enabled = false;
        cellectObject.enabled = false;
        attractBoxCollider.enabled = false;
        isGameOver = true;
    }

    /// <summary>
    /// Makes the body dynamic again while still stopped. After 0.5 s WaitTime restores the saved
    /// speed and flies for _time. FlyModel saves that speed, so after landing the car resumes the
    /// pre-hide speed plus any flight boosts.
    /// </summary>
    public void ShowCar(float _time) 
	{
		myRigid2D.velocity = Vector2.zero;
        targetSpeed = 0;
        curSpeed = 0;
        carHitMidMonster.enabled = false;
        chessColliderToPressMidMonster.enabled = false;
        myRigid2D.isKinematic = false;
        cellectObject.enabled = false;
        attractBoxCollider.enabled = false;
		flyTime = _time;

		StartCoroutine("WaitTime");
	}

	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(0.5f);
        isGameOver = false;
        targetSpeed = currentVelocity;
        carHitMidMonster.enabled = false;
        chessColliderToPressMidMonster.enabled = false;
        FlyModel(flyTime);
	}

    /// <summary>
    /// Uses the given speed as the value to restore. The overload without a parameter reuses
    /// whatever currentVelocity already holds.
    /// </summary>
    public void ShowAnotherCar(float _speed)
    {
        currentVelocity = _speed;
        targetSpeed = 0;
        curSpeed = 0;
        myRigid2D.velocity = Vector2.zero;
        carHitMidMonster.enabled = false;
        chessColliderToPressMidMonster.enabled = false;
        cellectObject.enabled = false;
        attractBoxCollider.enabled = false;
        myRigid2D.isKinematic = false;

        StartCoroutine("WaitTimes");
    }

    public void ShowAnotherCar()
    {
        targetSpeed = 0;
        curSpeed = 0;
        myRigid2D.velocity = Vector2.zero;
        carHitMidMonster.enabled = false;
        myRigid2D.isKinematic = false;

        StartCoroutine("WaitTimes");
    }

    /// <summary>
    /// After 0.5 s it resumes at the saved speed and turns on press, pickup and brick colliders.
    /// Monster hits stay off for another 2.5 s.
    /// </summary>
    IEnumerator WaitTimes()
    {
        yield return new WaitForSeconds(0.5f);
        CarConfig.GetInstance().canNotClickSkillBtnAcc = false;
        isGameOver = false;
        targetSpeed = currentVelocity;
        chessColliderToPressMidMonster.enabled = true; //撞中monster后 不还活都让碰  除了小猪
        cellectObject.enabled = true;
        attractBoxCollider.enabled = true;
        hitBrickBoxCollider.enabled = true;
        GLogger.LogError("333333333333333333333333333333333333333333333333333333333333333333333333hitBrickBoxCollider.enabled " + hitBrickBoxCollider.enabled);
        StartCoroutine("WaitTimeCanNotHitObstacleAndEnemy");
    }

    IEnumerator WaitTimeCanNotHitObstacleAndEnemy()
    { //复活后短暂不能碰起司桶
        yield return new WaitForSeconds(2.5f);
        carHitMidMonster.enabled = true;
    }

    //赛车技能复活 只有推一会儿
    public void ShowCarSkillRelife()
    {
        targetSpeed = 0;
        curSpeed = 0;
        myRigid2D.velocity = Vector2.zero;
        carHitMidMonster.enabled = false;
        myRigid2D.isKinematic = false;

        StartCoroutine("WaitTimesCarSkill");
    }

    IEnumerator WaitTimesCarSkill()
    {
        yield return new WaitForSeconds(0.5f);
        CarConfig.GetInstance().canNotClickSkillBtnAcc = false;
        isGameOver = false;
        targetSpeed = currentVelocity;
        carHitMidMonster.enabled = false;
        chessColliderToPressMidMonster.enabled = false;
        cellectObject.enabled = false;
        attractBoxCollider.enabled = false;
        hitBrickBoxCollider.enabled = false;
        FlyModel(3f);
    }

    /// <summary>
    /// Same pattern as the protection blink, with a 4 s countdown. It shares splashTime with that
    /// blink.
    /// </summary>
    private void ChangeCarSpriteAlphaValueWhenProtectFinishAwardLevel() 
    {
        if (isChangeCarAlphaAwardLevel)
        {
            showCarAlphaTimeAwardLevel -= Time.deltaTime;
            if (showCarAlphaTimeAwardLevel < 0)
            {
                isChangeCarAlphaAwardLevel = false;
                CanHitObstacleAndEnemy(true);
                showCarAlphaTimeAwardLevel = 4f;
                splashTime = 0;
                SpriteAlphaValue(origialColor);
            }
            else
            {
                ChangeCarAlphaAwardLevel();
            }
        }
    }

    private void ChangeCarAlphaAwardLevel()
    {
        if (isChangeCarAlphaAwardLevel) {
            splashTime += Time.deltaTime;
            if (splashTime < 0.2f)
            {
                SpriteAlphaValue(hideColor);
            }
            else if (splashTime >= 0.2f && splashTime <= 0.4f)
            {
                SpriteAlphaValue(showColor);
            }
            else if (splashTime > 0.6f)
            {
                splashTime = 0;
                SpriteAlphaValue(origialColor);
            }
        }
    }

    /// <summary>
    /// Starts the per-frame blink and a 4 s coroutine together. Either one ends by restoring hit
    /// colliders and full alpha.
    /// </summary>
    public void ExitAwardLevel() 
    {
        if (!isChangeCarAlphaAwardLevel) {
            isChangeCarAlphaAwardLevel = true;
        }
        CanHitObstacleAndEnemy(false);
        StartCoroutine("WaitATimeWhenLeaveAwardLevel");
    }

    IEnumerator WaitATimeWhenLeaveAwardLevel() {
        yield return new WaitForSeconds(4f);
        CarConfig.GetInstance().exitAwardLevel = false;
        if (isChangeCarAlphaAwardLevel) {
            isChangeCarAlphaAwardLevel = false;
        }
        CanHitObstacleAndEnemy(true);
        SpriteAlphaValue(origialColor);
    }

    /// <summary>
    /// Saves targetSpeed in CarConfig.currentCarVelocityX, then freezes the car: no speed, no
    /// gravity, locked rotation and kinematic.
    /// </summary>
    public void GoToAwardLevel() 
    {
        CarConfig.GetInstance().currentCarVelocityX = targetSpeed;
        targetSpeed = 0;
        curSpeed = 0;
        myRigid2D.velocity = Vector2.zero;
        myRigid2D.gravityScale = 0;
        myRigid2D.fixedAngle = true;
        myRigid2D.isKinematic = true;
    }

    /// <summary>
    /// Restores the saved target and gravity and makes the body dynamic. curSpeed was zeroed on
    /// entry, so it eases back up. Rotation stays locked.
    /// </summary>
    public void GetAwardLevel() 
    {
        targetSpeed = CarConfig.GetInstance().currentCarVelocityX;
        myRigid2D.gravityScale = defaultGravityScale;
        myRigid2D.fixedAngle = true;
        myRigid2D.isKinematic = false;
    }

    /// <summary>
    /// Saves targetSpeed for BeginGo, stops the car and turns off monster hits.
    /// </summary>
    public void StopCarWhenHitBabyPig() 
    { //撞baby pig后车停留 后续期间车辆加速 具体逻辑见baby  拉回来
        carHitMidMonster.enabled = false;
        beforeStopCarSpeed = targetSpeed;
        myRigid2D.velocity = Vector2.zero;
        targetSpeed = 0;
        curSpeed = 0;
    }
	
	/// <summary>
	/// Turns monster hits back on and restores the saved target. curSpeed eases up from 0.
	/// </summary>
	public void BeginGo()
	{
		carHitMidMonster.enabled = true;
		targetSpeed = beforeStopCarSpeed;
	}
}
