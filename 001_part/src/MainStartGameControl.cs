/*
 * Runs the main menu screen. Awake pulls every widget from a GetCommponent component by fixed slot
 * index and clears per-run state left in singletons. Start registers a MainStartGameMediator,
 * builds the equipped driver/car preview, wires the button clicks and works out the red-dot
 * prompts. Each feature panel is built from a prefab as a child, and most receive delegates that
 * let them reset this screen or jump to another panel. CurrentInterface records the open panel:
 * the gift bag, lottery and achievement openers return early when it already matches, and
 * otherwise call DestroyPreviousInterface first. Coin and diamond labels are re-read from
 * UserInfos every frame, and OnDestroy removes the mediator.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MainStartGameControl : MonoBehaviour
{
    #region 元素区域
    /// <summary>
    /// Init overwrites every public widget field below from GetCommponent by index when Awake runs,
    /// so values assigned to them in the Inspector are replaced.
    /// </summary>
    public UIButton classicBtn; //经典模式

    public UILabel labelName; //用户名
    public UILabel labelID; //用户ID
    public UILabel labelCornNum;//金币数量
    public UILabel labelDiamondNum;//钻石数量
    public UIButton buyCornBtn;//购买金币
    public UIButton buyDiamondBtn;//购买钻石

    public UILabel NoFriendsTips;	//没有添加好友提示

    public UIButton taskBtn;
    public UIButton playerBtn;
    public UIButton carBtn;
    public UIButton petBtn;
    public UIButton buffBtn;
    public UIButton upgradeBtn;
    public UIButton mailBtn;

    public GameObject midRight;
    public GameObject goo;
    public GameObject race;
    public GameObject midRightShop; //右侧 商店
    public GameObject backMainBtn;
    public GameObject backStartBtn;
    public GameObject ForeGroundPanel;//前景界面
    public GameObject TopPanel;
    public GameObject TabFriendAndRange;
    public GameObject root;
    public GameObject platform;
    public GameObject buffGrid;
    public GameObject Corn_Diamond_Sale;

    public UISprite taskRedPoint;
    public UISprite mailRedPoint;
    #endregion

    #region  界面静态元素区域
    public UIButton AchievementBtn;
    public UISprite AcievementPrompt;
    public UIButton GiftBagBtn;
    public UIButton LotteryBtn;
    public UIButton SignInBtn;
    public UISprite GiftBagPrompt;

    public UISprite PetIcon;

    public Animation GbBackgroundAnim;
    #endregion

    #region   图片变量
    private string playerDes;//玩家道具描述文字
    private string carDes;//汽车道具描述文字
    private string wheelDes;//轮胎道具描述文字
    private string buffDes;//辅助道具描述文字
    private int buffNum;//辅助道具使用数量

    //准备知识
    [HideInInspector]
    public showPlayerProp temps;
    [HideInInspector]
    public ShowBuff showAllBuff;

    [HideInInspector]
    public GameObject mailObj;//邮件界面
    private UIAtlas uiBuff;
    #endregion

    /// <summary>
    /// AchievementCompleteToInterface uses values 1–5 and 11, and TaskCompleteToInterface uses 7
    /// and 8. Any other value, TO_COMPPLETE_GAME included, falls to their default branch and enters
    /// classic mode. For example, Type 4 opens role upgrade, and Type 12 calls GoToClassicsMode.
    /// </summary>
    public enum To_Complete_Type //当界面是成就时，按这些类型排列，目的是使前景的“成就完成”的值相同
    {
        TO_COMPPLETE_ACHIEVEMENT_ROLE = 1,
        TO_COMPPLETE_ACHIEVEMENT_CAR = 2,
        TO_COMPPLETE_ACHIEVEMENT_PET = 3,
        TO_COMPPLETE_ACHIEVEMENT_ROLEUPGRADE = 4,
        TO_COMPPLETE_ACHIEVEMENT_CARUPGRADE = 5,


        TO_COMPPLETE_TASK_LOTTERY = 7,
        TO_COMPPLETE_TASK_UPGRADE = 8,
        TO_COMPPLETE_ACHIEVEMENT_LOTTERY = 11,
        TO_COMPPLETE_GAME = 12
    }

    /// <summary>
    /// Read by GiftBagCompleteToInterface only when GiftBagType is the upgrade case. 1 opens role
    /// upgrade, 2 opens car upgrade, and any other value opens nothing.
    /// </summary>
    public enum To_UpgradeGiftBag_Type //当界面是升级礼包时，跳转到某值之前传要升级的类型进行跳转
    {
        TO_UPGRADEGIFTBAG_ROLE = 1,
        TO_UPGRADEGIFTBAG_CAR = 2,
    }

    /// <summary>
    /// GiftBagCompleteToInterface switches on these values. 2 opens the diamond purchase window, 3
    /// opens an upgrade panel chosen by To_UpgradeGiftBag_Type, and 4 enters classic mode.
    /// </summary>
    public enum To_GiftBag_Type //当界面是礼包界面，但是还要根据GiftBagType状态来跳转到相应界面
    {
        TO_COMPPLETE_GIFTBAG_TOPUP = 2,
        TO_COMPPLETE_GIFTBAG_UPGRADE = 3,
        TO_COMPPLETE_GAME = 4,
    }

    /// <summary>
    /// Stored as an int in CurrentInterface. DestroyPreviousInterface switches on it to decide
    /// which panel object to tear down, and -1 means that no tracked panel is open.
    /// </summary>
    public enum Current_Interface_Type
    {//区分界面的类型
        CURRENT_INTERFACE_INVALID = -1,
        CURRENT_INTERFACE_UPGRADE = 0,
        CURRENT_INTERFACE_ROLE_CAR = 1,
        CURRENT_INTERFACE_PET = 2,
        CURRENT_INTERFACE_GIFTBAG = 3,
        CURRENT_INTERFACE_LOTTERY = 4,
        CURRENT_INTERFACE_ACHIEVEMENT = 5,
        CURRENT_INTERFACE_SIGININ = 6,
        CURRENT_INTERFACE_TASK = 7
    };

    /// <summary>
    /// Icon names are split on '_' and only the first piece is used as the Resources file name and
    /// as the key for preview offsets. An icon "abc_2" loads ".../abc".
    /// </summary>
    private char[] subLineSplit = { '_' };//可能会使用的分隔符

    /// <summary>
    /// ResetInterfaceButton writes this sprite into all four states of the lottery, achievement and
    /// sign-in buttons. SetInterfaceButton writes ButtonIconChangeName into the button of the panel
    /// that is open. The gift bag button is never touched by either.
    /// </summary>
    private const string ButtonIconName = "Gongyong04_Bth";//界面点亮状态
    private const string ButtonIconChangeName = "Gongyong05_Bth";//界面未点亮状态

    [HideInInspector]
    private GameObject obUpgrade;//升级对象
    [HideInInspector]
    private GameObject obRole;//角色对象
    [HideInInspector]
    private GameObject obPet;//宠物对象
    [HideInInspector]
    private GameObject obGiftBag;//礼包对象
    [HideInInspector]
    private GameObject obLottery;//抽奖对象
    [HideInInspector]
    private GameObject obAchievement;//成就对象
    [HideInInspector]
    private GameObject obSignIn;//签到对象
    [HideInInspector]
    private GameObject obTask;//任务对象
    /// <summary>
    /// Set by each Show/Open method when it builds its panel, and set back to INVALID by
    /// ResetInterfaceState. Panels receive ResetInterfaceState as a delegate, so closing a panel
    /// clears this value. Nothing here destroys the panel object at that point.
    /// </summary>
    [HideInInspector]
    private int CurrentInterface;//记录当前界面

    //宠物的资源位置
    private const string PetAtlasName = "/MainPetIcon";
    /// <summary>
    /// SetPet joins these into a Resources path. With PlayPetNowId 5 the atlas path is
    /// "GameProp/MainPetIcon/5/MainPetIcon5", and sprite "01" is the first animation frame name.
    /// </summary>
    private const string PetAnimationId = "01";

    #region base

    void Awake()
    {
        // Init runs in Awake so the widget fields are filled before Start of this or any other
        // component reads them.
        Init();
    }

    //初始化
    void Init()
    {
        // GetCommponent must sit on the same GameObject. Its slots 0–37 map one-to-one to the
        // fields below, so reordering that list shifts every assignment.
        GetCommponent commpoent = gameObject.GetComponent<GetCommponent>();
        classicBtn = commpoent.GetDefaultGB<UIButton>(0);
        labelName = commpoent.GetDefaultGB<UILabel>(1);
        labelID = commpoent.GetDefaultGB<UILabel>(2);
        labelCornNum = commpoent.GetDefaultGB<UILabel>(3);
        labelDiamondNum = commpoent.GetDefaultGB<UILabel>(4);
        buyCornBtn = commpoent.GetDefaultGB<UIButton>(5);
        buyDiamondBtn = commpoent.GetDefaultGB<UIButton>(6);
        NoFriendsTips = commpoent.GetDefaultGB<UILabel>(7);
        taskBtn = commpoent.GetDefaultGB<UIButton>(8);
        playerBtn = commpoent.GetDefaultGB<UIButton>(9);
        carBtn = commpoent.GetDefaultGB<UIButton>(10);
        petBtn = commpoent.GetDefaultGB<UIButton>(11);
        buffBtn = commpoent.GetDefaultGB<UIButton>(12);
        upgradeBtn = commpoent.GetDefaultGB<UIButton>(13);
        mailBtn = commpoent.GetDefaultGB<UIButton>(14);
        // Slots 15–27 are cast straight to GameObject. A slot holding any other object type throws
        // InvalidCastException here and stops the rest of Init.
        midRight = (GameObject)commpoent.defaultGameObject[15];
        goo = (GameObject)commpoent.defaultGameObject[16];
        race = (GameObject)commpoent.defaultGameObject[17];
        midRightShop = (GameObject)commpoent.defaultGameObject[18];
        backMainBtn = (GameObject)commpoent.defaultGameObject[19];
        backStartBtn = (GameObject)commpoent.defaultGameObject[20];
        ForeGroundPanel = (GameObject)commpoent.defaultGameObject[21];
        TopPanel = (GameObject)commpoent.defaultGameObject[22];
        TabFriendAndRange = (GameObject)commpoent.defaultGameObject[23];
        root = (GameObject)commpoent.defaultGameObject[24];
        platform = (GameObject)commpoent.defaultGameObject[25];
        buffGrid = (GameObject)commpoent.defaultGameObject[26];
        Corn_Diamond_Sale = (GameObject)commpoent.defaultGameObject[27];
        taskRedPoint = commpoent.GetDefaultGB<UISprite>(28);
        mailRedPoint = commpoent.GetDefaultGB<UISprite>(29);

        //界面静态元素
        AchievementBtn = commpoent.GetDefaultGB<UIButton>(30); ;
        AcievementPrompt = commpoent.GetDefaultGB<UISprite>(31); ;
        GiftBagBtn = commpoent.GetDefaultGB<UIButton>(32); ;
        LotteryBtn = commpoent.GetDefaultGB<UIButton>(33);
        SignInBtn = commpoent.GetDefaultGB<UIButton>(34);
        GiftBagPrompt = commpoent.GetDefaultGB<UISprite>(35); ;
        PetIcon = commpoent.GetDefaultGB<UISprite>(36);

        //背景宠物动画
        GbBackgroundAnim = commpoent.GetDefaultGB<Animation>(37); ;


        //防止上局结束时技能数据没有清除
        CleanSkillStatus();


        // These singletons also persist between scenes. Clearing the award flag, the interface
        // marker, the cliffland list and the task dictionary gives each menu visit a fresh start.
        CarConfig.GetInstance().awardLevel = false;
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_INVALID;

        UserInfos.GetInstance().ClearClifflandList();
        TaskConfig.GetInstance().CleanTaskDict();
    }

    //清除技能状态
    void CleanSkillStatus()
    {
        // Resets the counters and display flags one by one before calling Clean on the same
        // SkillConfig instance.
        SkillConfig.GetInstance().carSkill_FreeRelifeTimes = 0;
        SkillConfig.GetInstance().carSkill_FlyCarTimes = 0;
        SkillConfig.GetInstance().protectStatusBySpecialClassTimes = 0;

        SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus = false;
        SkillConfig.GetInstance().isShowProtectStatusBySpecialClass = false;

        SkillConfig.GetInstance().Clean();
    }
    #endregion

    //开场
    void Start()
    {
        // Menu music starts and any warning sound effect still playing from gameplay is stopped.
        AudioMngr.GetInstance().PlayMusic("menu");
        AudioMngr.GetInstance().StopWarningEffect();

        // The mediator holds this component. OnDestroy removes it by the same NAME, so each load
        // of the menu registers one new mediator.
        ApplicationFacade.GetInstance().RegisterMediator(new MainStartGameMediator(MainStartGameMediator.NAME, this));

        // LoadPlayerEquipment must run first, because it assigns temps. ShowPlayerProp writes
        // equipped textures and positions into temps, and would hit a null reference before that.
        LoadPlayerEquipment();
        ShowPlayerProp();

        backMainBtn.SetActive(false);

        labelName.text = UserInfos.GetInstance().playerName;
        labelID.text = UserInfos.GetInstance().playersId.ToString();

        // Unlike the lines below, this uses GetComponent rather than UIEventListener.Get. The
        // classic button must therefore already carry a UIEventListener.
        classicBtn.GetComponent<UIEventListener>().onClick = onClassicBtn;
        UIEventListener.Get(backMainBtn.gameObject).onClick = onBackMain;
        UIEventListener.Get(backStartBtn.gameObject).onClick = onBackStart;
        onBuyCornAndDiamondEvent();

        OnEquipmentBtnClickEvents();

        IsShowMailRedPoint();

        ShowTaskRedPoint();

        OnFunctionBtnClickEvents();

        ShowAcievementPrompt(false);
        ShowGiftBagPrompt(false);

        // Time.timeScale is global across scenes, so setting it to 1 makes menu animations run at
        // normal speed whatever value the previous scene left.
        Time.timeScale = 1;

        System.GC.Collect();

        // Starts the lottery, achievement and sign-in buttons on the ButtonIconName sprite.
        ResetInterfaceButton();//界面处于刷新状态

        // The guide-pay popups run only when all three CheckPlatform checks return false.
        if (!CheckPlatform.IsMobilePlatform() && !CheckPlatform.IsTelecomPlatform() && !CheckPlatform.IsUnicomPlatform())
        {//在PC端并且不是电信包的情况下，展示指导充值
            ShowGuidePayUI();
        }

        SetPet();//设置界面宠物

        GbBackgroundAnim.wrapMode = WrapMode.Loop;
        GbBackgroundAnim.Play();

        CleanGuideTimes();

        // The restart flag is consumed here before entering classic mode, so the next visit to the
        // menu shows the normal layout.
        if (UserInfos.GetInstance().isRestartGame)
        {
            UserInfos.GetInstance().isRestartGame = false;
            GoToClassicsMode();
        }
    }

    //清除导引数据
    void CleanGuideTimes()
    {
        // Delegates to GameGuideManage to clear its guide data on every menu load.
        GameGuideManage.GetInstance().CleanAll();
    }

    //展示充值导引界面
    void ShowGuidePayUI()
    {
        // Both flags are checked and cleared independently. When both are set, the first block can
        // set specialUI to GiftBagUI, and the second block's OpenSpecialUI then opens the gift bag
        // panel. When the tip is declined, the first block leaves specialUI at None and
        // OpenSpecialUI does nothing.
        if (GuidePayManage.GetInstance().isShowGuidePay)
        {
            OpenGiftBag_GuidePay();
            GuidePayManage.GetInstance().isShowGuidePay = false;
        }

        if (GuidePayManage.GetInstance().isShowGuidePay_FinishGame)
        {
            OpenSpecialUI();
            GuidePayManage.GetInstance().isShowGuidePay_FinishGame = false; //使用之后把它设为false，下次在这里将不会再被调用
        }
    }



    //打开礼包来源与第一次启动游戏
    public void OpenGiftBag_GuidePay()
    {
        // Only users for whom isPay is false are considered. specialUI is set before the tip check
        // because IsShowGuidePayTip takes it as its argument.
        if (!GuidePayManage.GetInstance().isPay)
        {
            GuidePayManage.GetInstance().specialUI = SpecialUI.GiftBagUI; //指导充值来自首次信仰+7元的礼包
            if (UserInfos.GetInstance().IsShowGuidePayTip(GuidePayManage.GetInstance().specialUI))
            {
                // The popup is parented under the scene object named "1_MainMenu", not under this
                // component.
                GameObject gobj = NGUITools.AddToChild(GameObject.Find("1_MainMenu"), Instantiate(Resources.Load("Prefab/Game/GuidePaying")) as GameObject);
                GuidePayNewView guide = gobj.GetComponent<GuidePayNewView>();
                guide.SetLabelValue("你知道吗？[F5DA41]首充礼包[-]可以让您跑的更远！不信去看看就知道了。", SpecialUI.GiftBagUI);
                // Only the day of the month (1–31) is stored in the "GiftDay" key.
                PlayerPrefs.SetInt("GiftDay", DateTime.Now.Day);   //记录今日首充弹出
            }
            else
            {
                // Resetting to None makes a following OpenSpecialUI call a no-op.
                GuidePayManage.GetInstance().specialUI = SpecialUI.None;
            }
        }
    }

    //特殊界面弹出
    public void OpenSpecialUI()
    {
        // Opens at most one panel, chosen by specialUI. RoleUI and CarUI pass 1 and 2, the same
        // SelectedType codes that equipmentHandler uses for the player and car buttons.
        switch (GuidePayManage.GetInstance().specialUI)
        {
            case SpecialUI.None:
                break;

            case SpecialUI.UpgradeRoleUI:
                OpenUpgradeRoleUI();
                break;

            case SpecialUI.UpgradeCarUI:
                OpenUpgradeCarUI();
                break;

            case SpecialUI.GiftBagUI:
                OpenGiftBagUI(false);
                break;

            case SpecialUI.RoleUI:
                ShowRoleCarInterface(1);
                break;

            case SpecialUI.CarUI:
                ShowRoleCarInterface(2);
                break;

            default:
                break;
        }

        // Cleared after every call, including None and unknown values, so a stored request is
        // acted on only once.
        GuidePayManage.GetInstance().specialUI = SpecialUI.None; //使用之后把它设为None，下次在这里不会再被调用
    }

    //展示任务红点
    void ShowTaskRedPoint()
    {
        // Calls IsShowTaskRedPoint once per task until the first TASK_COMPLETE task, so the last
        // call decides the dot. With states [uncomplete, complete, uncomplete] it sends
        // UNCOMPLETE, then COMPLETE, and stops. With an empty list no call is made and the dot
        // keeps its state.
        int TaskNum = TaskConfig.GetInstance().currentTaskList.Count;

        for (int i = 0; i < TaskNum; i++)
        {
            if (TaskConfig.GetInstance().currentTaskList[i].state == (int)TaskConfig.Receive_Task_Type.TASK_COMPLETE)
            {
                IsShowTaskRedPoint((int)TaskConfig.Receive_Task_Type.TASK_COMPLETE);
                break;
            }

            IsShowTaskRedPoint((int)TaskConfig.Receive_Task_Type.TASK_UNCOMPLETE);
        }
    }

    //展示成就提示
    void ShowAcievementPrompt(bool IsReset)
    {
        // IsReset true also clears CurrentInterface and the button sprites first. AchievementView
        // receives this method as showprompt and chooses the flag. The prompt is shown exactly
        // when GetReward finds an achievement with status GET_COMPLETE.
        if (IsReset)
        {
            ResetInterfaceState();
        }

        if (GetReward())
        {
            AcievementPrompt.gameObject.SetActive(true);
        }
        else
        {
            AcievementPrompt.gameObject.SetActive(false);
        }
    }

    //展示礼包提示
    void ShowGiftBagPrompt(bool IsReset)
    {
        // Same pattern as ShowAcievementPrompt, driven by GetRewardGiftBag. GiftBagView receives
        // it as giftBagShowPrompt.
        if (IsReset)
        {
            ResetInterfaceState();
        }

        if (GetRewardGiftBag())
        {
            GiftBagPrompt.gameObject.SetActive(true);
        }
        else
        {
            GiftBagPrompt.gameObject.SetActive(false);
        }
    }

    #region 使用监听给游戏中的物品赋值
    /// <summary>
    /// The labels are rewritten every frame from UserInfos, so any change to the coin or diamond
    /// counts shows within one frame, without notifications.
    /// </summary>
    void Update()
    {
        labelCornNum.text = UserInfos.GetInstance().cornNum.ToString();
        labelDiamondNum.text = UserInfos.GetInstance().diamondNum.ToString();
    }
    #endregion

    #region 经典模式

    /// <summary>
    /// Click handler for the classic mode button: plays the click sound, then shares
    /// GoToClassicsMode with the restart and "go play" jumps.
    /// </summary>
    void onClassicBtn(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GoToClassicsMode();
    }

    /// <summary>
    /// Switches the right-hand area from the mode list to the shop view and swaps the two back
    /// buttons. ResetInterfaceState only clears the marker and button sprites. Any panel object
    /// still present is left in place.
    /// </summary>
    void GoToClassicsMode()
    {
        midRight.SetActive(false);
        race.SetActive(false);
        midRightShop.SetActive(true);
        goo.SetActive(true);
        backStartBtn.SetActive(false);
        backMainBtn.SetActive(true);

        ResetInterfaceState();
    }

    #endregion

    #region 返回
    /// <summary>
    /// While in a PK, or while accepting a friend PK, a GiveUpPk confirmation is shown and the
    /// layout change is deferred to GiveUpCurrentPk. Otherwise the layout is restored at once.
    /// </summary>
    void onBackMain(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        if (PKContent.GetInstance().isPK ||  PKContent.GetInstance().acceptFriendPk)//在PK中或是接受好友PK界面
        {
            GameObject Obj = NGUITools.AddChild(ForeGroundPanel, ResManager.Load("Prefab/Pk/GiveUpPk"));
            GiveUpPk ComObj = Obj.GetComponent<GiveUpPk>();

            ComObj.giveUp = GiveUpCurrentPk;
        }
        else
        {
            // A fixed child path (1 → 0 → 1) under TabFriendAndRange, so this depends on that
            // hierarchy's order.
            TabFriendAndRange.transform.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
            backStartBtn.SetActive(true);

            midRight.SetActive(true);
            race.SetActive(true);
            midRightShop.SetActive(false);
            goo.SetActive(false);
            backMainBtn.SetActive(false);
        }
    }

    //放弃当前对战
    void GiveUpCurrentPk()
    {
        // Restores the same layout as onBackMain's else branch, then clears both PK flags so the
        // next back press takes the direct path.
        TabFriendAndRange.transform.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
        backStartBtn.SetActive(true);

        midRight.SetActive(true);
        race.SetActive(true);
        midRightShop.SetActive(false);
        goo.SetActive(false);
        backMainBtn.SetActive(false);

        IsGiveUpPK();
        IsGiveUpAcceptFriendPk();
    }

    //点击放弃PK
    void IsGiveUpPK()
    {
        // Only writes the flag when it is set. IsGiveUpAcceptFriendPk below does the same for
        // acceptFriendPk.
        if (PKContent.GetInstance().isPK)
        {
            PKContent.GetInstance().isPK = false;
        }
    }

    //放弃接受好友PK
    void IsGiveUpAcceptFriendPk()
    {
        if (PKContent.GetInstance().acceptFriendPk)
        {
            PKContent.GetInstance().acceptFriendPk = false;
        }
    }

    /// <summary>
    /// Empties the owned-equipment lists and the buff ids before loading the LoginStart scene.
    /// ShowPlayerProp rebuilds them from tempPlayerPropVO when the menu is entered again.
    /// </summary>
    void onBackStart(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        UserInfos.GetInstance().buffDictId.Clear();
        UserInfos.GetInstance().buyedDriverEquipment.Clear();//重置已拥有的玩家道具
        UserInfos.GetInstance().buyedCarEquipment.Clear();//重置已拥有的车辆道具
        UserInfos.GetInstance().buyedWheelEquipment.Clear();//重置已拥有的轮胎道具

        UserInfos.GetInstance().IsShowSiginIn = false;

        ChangeScene.GetInstance().Next("LoginStart");
    }
    #endregion

    #region 购买金币和钻石
    /// <summary>
    /// The two buy buttons are told apart by GameObject name, so they must have different names. If
    /// they matched, the coin branch would always run. show(1) opens the coin page and show(2) the
    /// diamond page.
    /// </summary>
    void onBuyBtn(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        if (ob.name == buyCornBtn.name)//点击金币购买
        {
            Corn_Diamond_Sale.SetActive(true);
            Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>().show(1);
        }
        else if (ob.name == buyDiamondBtn.name)//点击钻石购买
        {
            Corn_Diamond_Sale.SetActive(true);
            Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>().show(2);
        }

    }

    /// <summary>
    /// Both buy buttons share onBuyBtn, which tells them apart by GameObject name.
    /// </summary>
    void onBuyCornAndDiamondEvent()
    {
        UIEventListener.Get(buyCornBtn.gameObject).onClick = onBuyBtn;
        UIEventListener.Get(buyDiamondBtn.gameObject).onClick = onBuyBtn;
    }

    #endregion

    #region 玩家道具,车辆道具,辅助道具的点击事件

    //获得已经购买的玩家道具、车辆道具、轮胎道具、辅助道具
    public void ShowPlayerProp()
    {
        // Rebuilds the owned and equipped state from tempPlayerPropVO. All owned lists and counts
        // are cleared first, then each record is looked up in NewPropParseXML and sorted by prop
        // type. For equipped drivers and cars, grade 1 sets the matching GuidePayManage upgrade
        // flag to false and any other grade sets it true. The preview and property values are then
        // updated. Bonus props are skipped, help props go to MainStartAddBuyedBuff, and other
        // types fall to default.
        UserInfos.GetInstance().buffDictId.Clear();
        int propId;
        int propType;
        byte grade = 0;
        int count;    //count表示可以使用的道具次数
        UserInfos.GetInstance().driverCount.Clear();
        UserInfos.GetInstance().carCount.Clear();
        UserInfos.GetInstance().wheelCount.Clear();
        UserInfos.GetInstance().buyedDriverEquipment.Clear();//重置已拥有的玩家道具
        UserInfos.GetInstance().buyedCarEquipment.Clear();//重置已拥有的车辆道具
        UserInfos.GetInstance().buyedWheelEquipment.Clear();//重置已拥有的轮胎道具

        for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO _playerPropVO = UserInfos.GetInstance().tempPlayerPropVO[i];
            propId = _playerPropVO.propId;
            grade = _playerPropVO.grade;

            Prop _mainProp = NewPropParseXML.GetPropById(propId);
            propType = _mainProp.propType;
            count = _playerPropVO.count;

            switch ((NewPropVO.Prop_type)propType)
            {
                case NewPropVO.Prop_type.TYPE_DRIVER:
                    UserInfos.GetInstance().AddDriverEquip(propId);
                    UserInfos.GetInstance().buyedDriverEquipment.Add(_mainProp);
                    if (_playerPropVO.isEquiped == 1)
                    {
                        if (grade == 1)
                        {
                            GuidePayManage.GetInstance().isUpgradeRole = false;
                        }
                        else
                        {
                            GuidePayManage.GetInstance().isUpgradeRole = true;
                        }
                        UserInfos.GetInstance().driverNowPropId = propId;
                        // The driver prop's value is stored as playerProp_flyTime below, while the
                        // car prop's value is stored as reduceCarProp_pauseTime, so the same field
                        // means different things by type.
                        showPlayerEquipment(_mainProp.icon);
                        UserInfos.GetInstance().UpdateRoleProperty(UserInfos.GetInstance().driverNowPropId);
                        CarConfig.GetInstance().playerProp_flyTime = _mainProp.value;
                    }
                    break;

                case NewPropVO.Prop_type.TYPE_CAR:
                    UserInfos.GetInstance().AddCarEquip(propId);
                    UserInfos.GetInstance().buyedCarEquipment.Add(_mainProp);
                    if (_playerPropVO.isEquiped == 1)
                    {
                        if (grade == 1)
                        {
                            GuidePayManage.GetInstance().isUpgradeCar = false;
                        }
                        else
                        {
                            GuidePayManage.GetInstance().isUpgradeCar = true;
                        }
                        UserInfos.GetInstance().carNowPropId = propId;
                        showCarEquipment(_mainProp.icon);
                        // The wheel preview comes from the car prop's wheelIcon, not from a
                        // separate wheel record.
                        showWheelEquipment(_mainProp.wheelIcon);

                        UserInfos.GetInstance().UpdateCarProperty(UserInfos.GetInstance().carNowPropId);
                        CarConfig.GetInstance().reduceCarProp_pauseTime = _mainProp.value;
                    }
                    break;

                case NewPropVO.Prop_type.TYPE_BONUS:
                    break;

                case NewPropVO.Prop_type.TYPE_HELP:
                    UserInfos.GetInstance().MainStartAddBuyedBuff(_playerPropVO);
                    break;

                default:
                    break;
            }


        }
        // The driver and car count lists are ordered after the loop, once every record has been
        // added.
        UserInfos.GetInstance().OrderBuyedEquip(UserInfos.GetInstance().driverCount);
        UserInfos.GetInstance().OrderBuyedEquip(UserInfos.GetInstance().carCount);

        ShowBuffEquipment();

    }

    //点击查看玩家道具、车辆道具、轮胎道具、辅助道具
    void OnEquipmentBtnClickEvents()
    {
        // The pet, upgrade, task and mail buttons get their own handlers. The player, car and buff
        // buttons share equipmentHandler, which tells them apart by name.
        UIEventListener.Get(playerBtn.gameObject).onClick = equipmentHandler;
        UIEventListener.Get(carBtn.gameObject).onClick = equipmentHandler;
        UIEventListener.Get(petBtn.gameObject).onClick = PetHandler;
        UIEventListener.Get(buffBtn.gameObject).onClick = equipmentHandler;
        UIEventListener.Get(upgradeBtn.gameObject).onClick = UpgradeHandler;
        UIEventListener.Get(taskBtn.gameObject).onClick = taskHandler;
        UIEventListener.Get(mailBtn.gameObject).onClick = mailHandler;
    }

    //点击其他界面按键
    void OnFunctionBtnClickEvents()
    {
        // Wires the gift bag, lottery, achievement and sign-in buttons to their open handlers.
        UIEventListener.Get(GiftBagBtn.gameObject).onClick = GiftBagHandler;
        UIEventListener.Get(LotteryBtn.gameObject).onClick = LotteryHandler;
        UIEventListener.Get(AchievementBtn.gameObject).onClick = AchievementHandler;
        UIEventListener.Get(SignInBtn.gameObject).onClick = SignInHandler;
    }

    //玩家界面、车辆界面、轮胎界面、道具界面
    void equipmentHandler(GameObject ob)
    {
        // Maps the clicked button's name to a SelectedType code. If no name matches, 0 is passed
        // and ShowRoleCarInterface takes its default branch with no show delegate.
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        int SelectedType = 0;

        if (ob.name == playerBtn.name)
        {
            SelectedType = 1;  //根据底层的子类型来唯一选定共用的界面
        }
        else if (ob.name == carBtn.name)
        {
            SelectedType = 2;  //根据底层的子类型来唯一选定共用的界面
        }
        else if (ob.name == petBtn.name)
        {
            SelectedType = 3; //根据底层的子类型来唯一选定共用的界面
        }
        else if (ob.name == buffBtn.name)
        {
            SelectedType = 4; //根据底层的子类型来唯一选定共用的界面
        }

        ShowRoleCarInterface(SelectedType);
    }

    /// <summary>
    /// Builds a PlayerEquipmentView without first calling DestroyPreviousInterface. Types 1 and 2
    /// receive delegates that apply the chosen prop to the menu preview, and type 2 can also jump
    /// to the gift bag. Types 3 and 4 get no delegates.
    /// </summary>
    void ShowRoleCarInterface(int SelectedType)
    {
        // Setting to 0 and then incrementing leaves clickInBuffTimes at exactly 1 after every
        // call.
        TempValue.GetInstance().clickInBuffTimes = 0; //点击道具界面设置为0
        TempValue.GetInstance().clickInBuffTimes++;

        GameObject Obj = ResManager.Load("Prefab/Main/Equipment/Player");
        obRole = NGUITools.AddChild(gameObject, Obj);
        PlayerEquipmentView ComObj = obRole.GetComponent<PlayerEquipmentView>();

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_ROLE_CAR;

        ComObj.Start2(SelectedType);

        switch (SelectedType)
        {
            case 1:
                ComObj.show = showForeGroundPanel;
                break;

            case 2:
                ComObj.show = showCarForeGroundPanel;
                ComObj.toGiftBagShow = ToGiftBagShow;
                break;

            case 3:
                break;

            case 4:
                break;

            default:
                break;
        }
    }

    //玩家界面
    void showForeGroundPanel()
    {
        // Applies the driver whose id the equipment view left in hasBuyedPropId. The wheel offsets
        // are then recomputed from the current car icon's prefix, because wheel placement depends
        // on the car, not the driver. The offset array is used as [0] driver, [1] front wheel, [2]
        // back wheel.
        int propId = UserInfos.GetInstance().hasBuyedPropId;
        ForeGroundPanel.SetActive(true);

        Prop _playerProp = NewPropParseXML.GetPropById(propId);
        showPlayerEquipment(_playerProp.icon);

        UserInfos.GetInstance().driverNowPropId = propId;

        UserInfos.GetInstance().UpdateRoleProperty(UserInfos.GetInstance().driverNowPropId);

        Vector2 tempPos1 = temps.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[1];
        temps.SetWheelFIconPosition(tempPos1);
        Vector2 tempPos2 = temps.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[2];
        temps.SetWheelBIconPosition(tempPos2);

        ResetInterfaceState();
    }

    //车辆界面
    void showCarForeGroundPanel()
    {
        // Applies the car whose id is in hasBuyedPropId. The wheel texture is set first, then the
        // driver position, then showCarEquipment, which also places the driver and wheels for the
        // new car. The wheel offsets are finally set again from the icon prefix before the screen
        // state is reset.
        int propId = UserInfos.GetInstance().hasBuyedPropId;
        ForeGroundPanel.SetActive(true);

        Prop _playerProp = NewPropParseXML.GetPropById(propId);
        Vector2 tempPos = temps.GetDriverIconPosition(_playerProp.icon)[0];

        showWheelEquipment(_playerProp.wheelIcon);

        temps.SetDriverIconPosition(tempPos);  //为主界面的driver赋位置
        showCarEquipment(_playerProp.icon);


        UserInfos.GetInstance().carNowPropId = propId;

        UserInfos.GetInstance().UpdateCarProperty(UserInfos.GetInstance().carNowPropId);

        Vector2 tempPos1 = temps.GetDriverIconPosition(_playerProp.icon.Split(subLineSplit)[0])[1];
        temps.SetWheelFIconPosition(tempPos1);
        Vector2 tempPos2 = temps.GetDriverIconPosition(_playerProp.icon.Split(subLineSplit)[0])[2];
        temps.SetWheelBIconPosition(tempPos2);
        ResetInterfaceState();
    }

    //轮胎界面
    void showWheelForeGroundPanel()
    {
        // Applies hasBuyedPropId as the wheel. Both wheels get the new texture, and their offsets
        // still come from the current car's icon prefix.
        int propId = UserInfos.GetInstance().hasBuyedPropId;
        ForeGroundPanel.SetActive(true);

        Prop _playerProp = NewPropParseXML.GetPropById(propId);
        showWheelEquipment(_playerProp.icon);
        UserInfos.GetInstance().wheelNowPropId = propId;


        Vector2 tempPos1 = temps.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[1];
        temps.SetWheelFIconPosition(tempPos1);
        Vector2 tempPos2 = temps.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[2];
        temps.SetWheelBIconPosition(tempPos2);
    }

    //道具界面
    void showBuffForeGroundPanel()
    {
        // Shows the foreground and refreshes buff counts through ShowBuffEquipment.
        ForeGroundPanel.SetActive(true);
        ShowBuffEquipment();
    }

    //跳转到指定界面
    void ToGiftBagShow()
    {
        // Delegate handed to the equipment and upgrade views. It opens the gift bag with
        // IsGreatGiftBag true.
        OpenGiftBagUI(true);
    }

    #endregion

    #region 升级

    /// <summary>
    /// The upgrade button always opens on the role tab. The car tab is reached through
    /// OpenUpgradeCarUI or a gift bag jump.
    /// </summary>
    void UpgradeHandler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        OpenUpgradeRoleUI();
    }

    //打开车辆升级界面
    void OpenUpgradeCarUI()
    {
        // OpenUpgradeCarUI and OpenUpgradeRoleUI below differ only in the IsRole flag they pass.
        ShowUpgradeInterface(false);
    }

    //打开角色升级界面
    void OpenUpgradeRoleUI()
    {
        ShowUpgradeInterface(true);
    }

    /// <summary>
    /// Builds the UpgradeView without calling DestroyPreviousInterface. IsRole picks tab 1 (role)
    /// or 2 (car). A gift bag preselection id is applied only when IsGiftBag is true, so the
    /// default 0 is never sent.
    /// </summary>
    void ShowUpgradeInterface(bool IsRole, bool IsGiftBag = false, int GiftBagSelecctedId = 0)
    {
        GameObject Obj = ResManager.Load("Prefab/Main/Upgrade");
        obUpgrade = NGUITools.AddChild(gameObject, Obj);
        UpgradeView ComObj = obUpgrade.GetComponent<UpgradeView>();

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_UPGRADE;

        ComObj.updateProperty = UpdateRoleCarUpgradeProperty;
        ComObj.upToGiftBagShow = ToGiftBagShow;


        if (IsRole)
        {
            ComObj.SetSelectedType(1);
        }
        else
        {
            ComObj.SetSelectedType(2);
        }

        if (IsGiftBag)
        {
            ComObj.SetGiftBagSelectdId(GiftBagSelecctedId);
        }
    }

    //Update玩家道具和车辆道具
    void UpdateRoleCarUpgradeProperty()
    {
        // Called by UpgradeView after an upgrade. It clears the panel marker and recomputes both
        // role and car properties from the ids currently equipped.
        ResetInterfaceState();

        UserInfos.GetInstance().UpdateRoleProperty(UserInfos.GetInstance().driverNowPropId);
        UserInfos.GetInstance().UpdateCarProperty(UserInfos.GetInstance().carNowPropId);
    }


    #endregion

    #region 宠物
    /// <summary>
    /// The pet button plays the click sound, then ShowPetInterface builds the panel.
    /// </summary>
    void PetHandler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        ShowPetInterface();
    }

    /// <summary>
    /// PetView gets SetPet so a pet change redraws the menu's pet animation.
    /// DestroyPreviousInterface also sends SelectedPetCommand with the current pet before closing
    /// this panel.
    /// </summary>
    void ShowPetInterface()
    {
        GameObject Obj = ResManager.Load("Prefab/Main/PetSystem/Pet");
        obPet = NGUITools.AddChild(gameObject, Obj);

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_PET;

        PetView ComObj = obPet.GetComponent<PetView>();
        ComObj.petResetState = ResetInterfaceState;
        ComObj.setMainInterfacePet = SetPet;
    }
    #endregion

    #region 礼包
    /// <summary>
    /// The gift bag button opens the normal gift bag, not the great gift bag.
    /// </summary>
    void GiftBagHandler(GameObject ob)
    {
        OpenGiftBagUI(false);
    }

    /// <summary>
    /// Returns at once when the gift bag is already open, so repeated clicks do not stack panels.
    /// The old panel is destroyed and the marker set before the sound plays. SetInterfaceButton has
    /// an empty GIFTBAG case, so the three function buttons keep the reset sprite.
    /// </summary>
    void OpenGiftBagUI(bool IsGreatGiftBag = false)
    {
        if (CurrentInterface == (int)Current_Interface_Type.CURRENT_INTERFACE_GIFTBAG)
        {
            return;
        }

        DestroyPreviousInterface();

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_GIFTBAG;

        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        GameObject Obj = ResManager.Load("Prefab/Main/GiftBagSystem/GiftBag");
        obGiftBag = NGUITools.AddChild(gameObject, Obj);
        GiftBagView ComObj = obGiftBag.GetComponent<GiftBagView>();
        ComObj.giftBagShowPrompt = ShowGiftBagPrompt;
        ComObj.toCompleteHandler = GiftBagCompleteToInterface;
        ComObj.SetOtherUIBuyGreatGift(IsGreatGiftBag);
        SetInterfaceButton(CurrentInterface);
    }

    /// <summary>
    /// Callback from GiftBagView with the destination. (2, _, _) opens the diamond window and
    /// resets the marker. (3, 2, 40) opens car upgrade with gift bag id 40 preselected. (4, _, _)
    /// enters classic mode. The gift bag prompt is then recomputed without a reset.
    /// </summary>
    void GiftBagCompleteToInterface(int GiftBagType, int UpgradeType, int UpgradeId)
    {
        ResetInterfaceButton();

        switch (GiftBagType)
        {
            case (int)To_GiftBag_Type.TO_COMPPLETE_GIFTBAG_TOPUP:
                // The top-up branch does nothing when Corn_Diamond_Sale is null, and then the
                // marker is not reset either.
                if (Corn_Diamond_Sale != null)
                {
                    Corn_Diamond_Sale.gameObject.SetActive(true);
                    Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>().show(2);
                    ResetInterfaceState();
                }
                break;

            case (int)To_GiftBag_Type.TO_COMPPLETE_GIFTBAG_UPGRADE:
                if (UpgradeType == (int)To_UpgradeGiftBag_Type.TO_UPGRADEGIFTBAG_ROLE)//跳转到升级角色界面
                {
                    ShowUpgradeInterface(true, true, UpgradeId);
                }
                else if (UpgradeType == (int)To_UpgradeGiftBag_Type.TO_UPGRADEGIFTBAG_CAR)//跳转到升级车辆界面
                {
                    ShowUpgradeInterface(false, true, UpgradeId);
                }
                break;

            case (int)To_GiftBag_Type.TO_COMPPLETE_GAME:
                GoToClassicsMode();
                break;

            default:
                break;
        }

        ShowGiftBagPrompt(false);
    }
    #endregion

    #region 抽奖
    /// <summary>
    /// The lottery button goes through OpenLotteryUI, which prevents a second lottery panel.
    /// </summary>
    void LotteryHandler(GameObject ob)
    {
        OpenLotteryUI();
    }

    //公共的抽奖界面
    void OpenLotteryUI()
    {
        // Only this entry point checks for an open lottery and destroys the previous panel. The
        // achievement and task jumps call ShowLotteryInterface directly.
        if (CurrentInterface == (int)Current_Interface_Type.CURRENT_INTERFACE_LOTTERY)
        {
            return;
        }

        DestroyPreviousInterface();

        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        ShowLotteryInterface();
    }

    //抽奖界面
    void ShowLotteryInterface()
    {
        // Sets CurrentInterface itself, so jumps from the achievement or task panels still record
        // the lottery as open. LotteryView receives ResetInterfaceState to clear that mark when it
        // closes.
        GameObject Obj = ResManager.Load("Prefab/Main/LotterySystem/Lottery");
        obLottery = NGUITools.AddChild(gameObject, Obj);

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_LOTTERY;

        LotteryView ComObj = obLottery.GetComponent<LotteryView>();
        ComObj.lotteryResetState = ResetInterfaceState;
        SetInterfaceButton(CurrentInterface);
    }
    #endregion

    #region 成就
    /// <summary>
    /// The achievement button goes through OpenAchievementUI, which prevents a second achievement
    /// panel.
    /// </summary>
    void AchievementHandler(GameObject ob)
    {
        OpenAchievementUI();
    }

    /// <summary>
    /// Same guard, destroy and build sequence as OpenGiftBagUI. AchievementView gets the prompt
    /// refresher and the jump callback, and its button is switched to ButtonIconChangeName.
    /// </summary>
    void OpenAchievementUI()
    {
        if (CurrentInterface == (int)Current_Interface_Type.CURRENT_INTERFACE_ACHIEVEMENT)
        {
            return;
        }

        DestroyPreviousInterface();

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_ACHIEVEMENT;

        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        GameObject Obj = ResManager.Load("Prefab/Main/AchievementSystem/Achievement");
        obAchievement = NGUITools.AddChild(gameObject, Obj);

        AchievementView ComObj = obAchievement.GetComponent<AchievementView>();
        //AchievementPanel:显示提示信号源
        ComObj.showprompt = ShowAcievementPrompt;
        ComObj.toCompleteHandler = AchievementCompleteToInterface;
        SetInterfaceButton(CurrentInterface);
    }

    //参数：type为准备跳转到的界面参数
    void AchievementCompleteToInterface(int Type)
    {
        // Only the button sprites are reset here. The Show method that runs sets CurrentInterface,
        // and classic mode clears it. Types 1 and 2 reuse ShowRoleCarInterface codes 1 and 2. Type
        // 11 opens the lottery, and unknown types enter classic mode. The achievement prompt is
        // recomputed afterwards.
        ResetInterfaceButton();

        switch (Type)
        {
            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_ROLE:
                ShowRoleCarInterface(1);
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_CAR:
                ShowRoleCarInterface(2);
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_PET:
                ShowPetInterface();
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_ROLEUPGRADE:
                ShowUpgradeInterface(true);
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_CARUPGRADE:
                ShowUpgradeInterface(false);
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_ACHIEVEMENT_LOTTERY:
                ShowLotteryInterface();
                break;


            default:
                GoToClassicsMode();
                break;
        }

        ShowAcievementPrompt(false);
    }
    #endregion

    #region 签到

    /// <summary>
    /// There is no early return, so clicking sign-in while it is already open runs
    /// DestroyPreviousInterface on the existing sign-in panel and then builds a new one.
    /// </summary>
    void SignInHandler(GameObject ob)
    {
        DestroyPreviousInterface();

        //设置当前界面
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_SIGININ;

        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        GameObject Obj = ResManager.Load("Prefab/Main/SignInSystem/SignIn");
        obSignIn = NGUITools.AddChild(gameObject, Obj);
        SignInView ComObj = obSignIn.GetComponent<SignInView>();
        //注册签到显示奖励信号源
        ComObj.SignInShowReward = ShowSignInReward;
        ComObj.signInResetState = ResetInterfaceState;
        SetInterfaceButton(CurrentInterface);

    }

    /// <summary>
    /// Shown when SignInView fires SignInShowReward. GetRewardView is set to sign-in mode and given
    /// ShowPetPromote for pet rewards.
    /// </summary>
    void ShowSignInReward()
    {
        GameObject Obj = ResManager.Load("Prefab/GetReward/GetReward");
        GameObject NewObj = NGUITools.AddChild(gameObject, Obj);
        GetRewardView ComObj = NewObj.GetComponent<GetRewardView>();
        ComObj.SetSignInRewardShow();
        ComObj.petPromoteShow = ShowPetPromote;
    }

    /// <summary>
    /// Opens the promotion popup only when PetIsPromote returns true for the given id. Otherwise
    /// nothing is created.
    /// </summary>
    void ShowPetPromote(int PetId)
    {
        if (UserInfos.GetInstance().PetIsPromote(PetId))
        {
            GameObject Obj = ResManager.Load("Prefab/Main/PetSystem/PetPromote");
            GameObject NewObj = NGUITools.AddChild(gameObject, Obj);
            PetPromoteView ComObj = NewObj.GetComponent<PetPromoteView>();
            ComObj.UpdatePet(PetId);
        }
    }

    #endregion

    #region 以下英文的方法为处理玩家道具和增益道具的方法
    //初始化玩家状态
    void LoadPlayerEquipment()
    {
        // Builds the driver/car preview under platform and keeps its showPlayerProp component in
        // temps. Every show*Equipment method and the wheel offset code depend on temps being set
        // here.
        GameObject ob = ResManager.Load("Prefab/Main/ShowPlayerProp") as GameObject;
        GameObject showPlayerProp = NGUITools.AddChild(platform, ob);
        showPlayerProp.transform.GetChild(0).GetComponent<UIPanel>().depth = 4;//玩家道具界面:2/天空云层：3/地面：4/道具界面：5/金币秤道具：6，这里跳过5

        // Fixed local offset and unit scale, so the preview sits at the same place on the platform
        // however the prefab was saved.
        showPlayerProp.transform.localPosition = new Vector3(4f, 127.7f, 0);
        showPlayerProp.transform.localScale = new Vector3(1f, 1f, 1f);
        temps = showPlayerProp.GetComponent<showPlayerProp>();
    }

    //将驾驶员的选中状态赋给temps
    void showPlayerEquipment(string _name)
    {
        // The texture comes from "GameProp/Driver/" plus the icon prefix, and its name is copied
        // to CarConfig.driverIcon. That texture must exist, or reading its name fails.
        string[] idSplit = _name.Split(subLineSplit);
        temps.showProp.mainTexture = (Texture)Resources.Load<Texture>("GameProp/Driver/" + idSplit[0]);
        CarConfig.GetInstance().driverIcon = temps.showProp.mainTexture.name;
    }

    //将车辆驾驶车舱的选中状态赋给temps.
    void showCarEquipment(string _name)
    {
        // The driver offset ([0]) is applied before the car texture and the wheel offsets ([1],
        // [2]) after it, all keyed by the same icon prefix. The car texture's name goes to
        // CarConfig.carIcon.
        string[] idSplit = _name.Split(subLineSplit);

        Vector2 tempPosition = temps.GetDriverIconPosition(idSplit[0])[0];
        temps.SetDriverIconPosition(tempPosition);

        Texture texture = Resources.Load<Texture>("GameProp/Car/" + idSplit[0]);
        temps.showCar.mainTexture = texture;
        CarConfig.GetInstance().carIcon = texture.name;

        Vector2 tempPosition1 = temps.GetDriverIconPosition(idSplit[0])[1];
        temps.SetWheelFIconPosition(tempPosition1);
        Vector2 tempPosition2 = temps.GetDriverIconPosition(idSplit[0])[2];
        temps.SetWheelBIconPosition(tempPosition2);
    }

    //将车辆轮胎选中状态赋给temps.
    void showWheelEquipment(string _name)
    {
        // Front and back wheels share one texture, and its name goes to CarConfig.wheelIcon.
        string[] idSplit = _name.Split(subLineSplit);
        Texture texture = Resources.Load<Texture>("GameProp/Wheel/" + idSplit[0]);
        temps.showFWheel.mainTexture = texture;
        temps.showBWheel.mainTexture = texture;
        CarConfig.GetInstance().wheelIcon = texture.name;
    }

    //将辅助道具赋给allBuff
    public void ShowBuffEquipment()
    {
        // Delegates to GameBuff, which recounts the buffs held in its own state. This method only
        // triggers it.
        GameBuff.GetInstance().RefreshCurrentBuffCountAndStatus();
    }
    #endregion

    #region 任务界面
    /// <summary>
    /// Sets the marker without calling DestroyPreviousInterface. The panel is parented under
    /// ForeGroundPanel rather than this object. PlayerTaskNewView gets the jump callback and the
    /// reset delegate.
    /// </summary>
    void taskHandler(GameObject ob)
    {
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_TASK;
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GameObject Obj = ResManager.Load("Prefab/Main/Task/NewTask");
        obTask = NGUITools.AddChild(ForeGroundPanel, Obj);
        PlayerTaskNewView ComObj = obTask.GetComponent<PlayerTaskNewView>();

        ComObj.toCompleteHandler = TaskCompleteToInterface;
        ComObj.taskInResetState = ResetInterfaceState;
    }

    //参数：type为任务准备跳转到的界面参数
    void TaskCompleteToInterface(int Type)
    {
        // Task jumps: 7 opens the lottery, 8 opens role upgrade, and any other value enters
        // classic mode. Unlike the achievement version, no prompt is recomputed afterwards.
        ResetInterfaceButton();

        switch (Type)
        {
            case (int)To_Complete_Type.TO_COMPPLETE_TASK_LOTTERY:
                ShowLotteryInterface();
                break;

            case (int)To_Complete_Type.TO_COMPPLETE_TASK_UPGRADE:
                ShowUpgradeInterface(true);
                break;

            default:
                GoToClassicsMode();
                break;
        }
    }
    #endregion

    #region 主界面红点
    //任务红点显示信号源
    public void IsShowTaskRedPoint(int status)
    {
        // Led_Hide and Led_Dellook both disable the sprite component, and Led_show enables it.
        // Values outside these three leave the dot unchanged.
        switch ((Hongdian.RedPoint)status)
        {
            case Hongdian.RedPoint.Led_Hide:
                taskRedPoint.enabled = false;
                break;
            case Hongdian.RedPoint.Led_show:
                taskRedPoint.enabled = true;
                break;
            case Hongdian.RedPoint.Led_Dellook:
                taskRedPoint.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Can only show the achievement prompt. Hiding it happens through ShowAcievementPrompt's
    /// recomputation.
    /// </summary>
    public void IsShowAcievementPrompt(int status)
    {
        switch ((Hongdian.RedPoint)status)
        {
            case Hongdian.RedPoint.Led_Hide:
                break;
            case Hongdian.RedPoint.Led_show:
                AcievementPrompt.gameObject.SetActive(true);
                break;
            case Hongdian.RedPoint.Led_Dellook:
                break;
        }
    }

    /// <summary>
    /// Unlike the achievement version, this can both show and hide the gift bag prompt. Hide and
    /// Dellook both deactivate it.
    /// </summary>
    public void IsShowGiftBagPrompt(int status)
    {
        switch ((Hongdian.RedPoint)status)
        {
            case Hongdian.RedPoint.Led_Hide:
                GiftBagPrompt.gameObject.SetActive(false);
                break;
            case Hongdian.RedPoint.Led_show:
                GiftBagPrompt.gameObject.SetActive(true);
                break;
            case Hongdian.RedPoint.Led_Dellook:
                GiftBagPrompt.gameObject.SetActive(false);
                break;
        }
    }
    #endregion

    #region 邮箱
    /// <summary>
    /// The red dot is recomputed when the mail panel opens. GameUtils.PopupComponent then presents
    /// mailObj with the arguments shown.
    /// </summary>
    void mailHandler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GameObject Obj = ResManager.Load("Prefab/Mail/Mail");
        mailObj = NGUITools.AddChild(gameObject, Obj);
        MailView ComObj = mailObj.GetComponent<MailView>();
        IsShowMailRedPoint();

        GameUtils.PopupComponent(mailObj, null, false, 1000); //GameObject：mailObj
    }

    //主界面邮件红点提示

    List<long> mailReadCount = new List<long>();
    /// <summary>
    /// Collects the ids of mails whose readStatus is 0 into mailReadCount, which is cleared on each
    /// call so repeated calls do not pile up entries. The dot is on when at least one id was
    /// collected, and off for an empty mail list.
    /// </summary>
    public void IsShowMailRedPoint()
    {
        mailReadCount.Clear();
        int count = UserInfos.GetInstance().mailList.Count;
        for (int i = 0; i < count; i++)
        {
            if (UserInfos.GetInstance().mailList[i].readStatus == 0)  //未读状态
            {
                mailReadCount.Add(UserInfos.GetInstance().mailList[i].mailId);
            }
        }

        if (mailReadCount.Count > 0)
        {
            mailRedPoint.enabled = true;
        }
        else
        {
            mailRedPoint.enabled = false;
        }
    }
    #endregion

    #region 格斗系统

    //PK中
    public void PKing()
    {
        // Like GoToClassicsMode, but midRight is left as it is and the friend/ranking tabs are
        // hidden.
        race.SetActive(false);
        goo.SetActive(true);
        midRightShop.SetActive(true);
        TabFriendAndRange.SetActive(false);
        backStartBtn.SetActive(false);
        backMainBtn.SetActive(true);
    }

    //PK结束
    public void PKDone()
    {
        // Reverses PKing for the same six objects.
        race.SetActive(true);
        goo.SetActive(false);
        midRightShop.SetActive(false);
        TabFriendAndRange.SetActive(true);
        backStartBtn.SetActive(true);
        backMainBtn.SetActive(false);
    }
    #endregion

    #region 获得提示

    /// <summary>
    /// Returns true at the first achievement whose status equals GET_COMPLETE. An empty list
    /// returns false.
    /// </summary>
    private bool GetReward()
    {
        bool IsShowAcievementPrompt = false;
        int Count = UserInfos.GetInstance().achievementList.Count;
        for (int i = 0; i < Count; i++)
        {
            int status = UserInfos.GetInstance().achievementList[i].status;

            if (status == (int)Achivement.Get_Reward_Type.GET_COMPLETE)
            {
                IsShowAcievementPrompt = true;
                break;
            }
        }

        return IsShowAcievementPrompt;
    }

    /// <summary>
    /// Scans the top-up, upgrade and game gift bag lists in that order and stops at the first entry
    /// whose state is GETBAG_COMPLETE. The flag starts false, so the first list is always scanned,
    /// and each later list only when nothing was found before.
    /// </summary>
    private bool GetRewardGiftBag()
    {
        bool IsShowGiftBag = false;

        int TopUpGiftBagCount = UserInfos.GetInstance().topUpGiftBagList.Count;
        int UpgradeGiftBagCount = UserInfos.GetInstance().upgradeGiftBagList.Count;
        int GameGiftBagCount = UserInfos.GetInstance().gameGiftBagList.Count;




        if (!IsShowGiftBag)
        {
            for (int i = 0; i < TopUpGiftBagCount; i++)
            {
                int state = UserInfos.GetInstance().topUpGiftBagList[i].state;

                if (state == (int)GiftBag.GetGiftBagStatus.GETBAG_COMPLETE)
                {
                    IsShowGiftBag = true;
                    break;
                }
            }
        }

        if (!IsShowGiftBag)
        {
            for (int i = 0; i < UpgradeGiftBagCount; i++)
            {
                int state = UserInfos.GetInstance().upgradeGiftBagList[i].state;

                if (state == (int)GiftBag.GetGiftBagStatus.GETBAG_COMPLETE)
                {
                    IsShowGiftBag = true;
                    break;
                }
            }
        }


        if (!IsShowGiftBag)
        {
            for (int i = 0; i < GameGiftBagCount; i++)
            {
                int state = UserInfos.GetInstance().gameGiftBagList[i].state;

                if (state == (int)GiftBag.GetGiftBagStatus.GETBAG_COMPLETE)
                {
                    IsShowGiftBag = true;
                    break;
                }
            }
        }

        return IsShowGiftBag;
    }

    #endregion

    /// <summary>
    /// Removes the mediator registered in Start, by the same NAME, when this menu object is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(MainStartGameMediator.NAME);

    }

    #region 通用UI方法
    //重置当前界面的定义标志及界面显示状态
    void ResetInterfaceState()
    {
        // Only clears the marker and button sprites. It destroys nothing, which is why the panels
        // call it from their own close paths.
        CurrentInterface = (int)Current_Interface_Type.CURRENT_INTERFACE_INVALID;
        ResetInterfaceButton();
    }

    //销毁之前的界面
    void DestroyPreviousInterface()
    {
        // Tears down the panel that CurrentInterface names, null-checking each object first.
        // Role/car goes through ChangePlayerEquipment to save or apply the selection. Pet sends
        // SelectedPetCommand before destroying, and task sends the IsShowTaskRedPoint
        // notification. CurrentInterface is not reset here, so callers set it right after.
        switch (CurrentInterface)
        {
            case (int)Current_Interface_Type.CURRENT_INTERFACE_INVALID:
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_UPGRADE:
                {
                    if (obUpgrade != null)
                    {
                        UpgradeView ComObj = obUpgrade.GetComponent<UpgradeView>();

                        ComObj.DestorySelfByProperty();
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_ROLE_CAR:
                ChangePlayerEquipment();
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_PET:
                {
                    if (obPet != null)
                    {
                        PetView ComObj = obPet.GetComponent<PetView>();

                        ApplicationFacade.GetInstance().SendNotification(SelectedPetCommand.Name, UserInfos.GetInstance().PlayPetNowId);

                        ComObj.DestorySelf();
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_GIFTBAG:
                {
                    if (obGiftBag != null)
                    {
                        GiftBagView ComObj = obGiftBag.GetComponent<GiftBagView>();

                        ComObj.DestorySelfByPrompt(false);
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_LOTTERY:
                {
                    if (obLottery != null)
                    {
                        LotteryView ComObj = obLottery.GetComponent<LotteryView>();

                        ComObj.DestorySelf();
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_ACHIEVEMENT:
                {
                    if (obAchievement != null)
                    {
                        AchievementView ComObj = obAchievement.GetComponent<AchievementView>();

                        ComObj.DestorySelfByPrompt(false);
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_SIGININ:
                {
                    if (obSignIn != null)
                    {
                        SignInView ComObj = obSignIn.GetComponent<SignInView>();

                        ComObj.DestorySelf();
                    }
                }
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_TASK:
                {
                    if (obTask != null)
                    {
                        PlayerTaskNewView ComObj = obTask.GetComponent<PlayerTaskNewView>();

                        //向TaskPanel显示红点信号
                        ApplicationFacade.GetInstance().SendNotification(GetMainViewNotification.IsShowTaskRedPoint);

                        ComObj.DestroySelf();
                    }
                }
                break;

            default:
                break;
        }

        ResetInterfaceButton();
    }

    //重置界面按键状态
    void ResetInterfaceButton()
    {
        // Puts ButtonIconName on all four sprite states of each button, so hover and press also
        // show it.
        LotteryBtn.normalSprite = ButtonIconName;
        LotteryBtn.hoverSprite = ButtonIconName;
        LotteryBtn.pressedSprite = ButtonIconName;
        LotteryBtn.disabledSprite = ButtonIconName;

        AchievementBtn.normalSprite = ButtonIconName;
        AchievementBtn.hoverSprite = ButtonIconName;
        AchievementBtn.pressedSprite = ButtonIconName;
        AchievementBtn.disabledSprite = ButtonIconName;

        SignInBtn.normalSprite = ButtonIconName;
        SignInBtn.hoverSprite = ButtonIconName;
        SignInBtn.pressedSprite = ButtonIconName;
        SignInBtn.disabledSprite = ButtonIconName;
    }

    //设置宠物图片
    public void SetPet()
    {
        // Loads the current pet's atlas from the path built from PlayPetNowId and starts its
        // animation at sprite "01". RebuildSpriteList reads the new atlas, and ResetToBeginning
        // restarts at the first frame.
        UISpriteAnimation sprityAniamtion = PetIcon.GetComponent<UISpriteAnimation>();

        string PetAtlasPath = "GameProp/MainPetIcon/" + UserInfos.GetInstance().PlayPetNowId + PetAtlasName + UserInfos.GetInstance().PlayPetNowId;
        UIAtlas petUIAtlas = Resources.Load(PetAtlasPath, typeof(UIAtlas)) as UIAtlas;

        PetIcon.atlas = petUIAtlas;
        PetIcon.spriteName = PetAnimationId;

        sprityAniamtion.RebuildSpriteList();
        sprityAniamtion.ResetToBeginning();
    }

    //设置界面按键状态常亮
    void SetInterfaceButton(int SelectInterface)
    {
        // Marks the open panel's button with ButtonIconChangeName on all four states. The gift
        // bag, and any panel type not listed, change no button.
        switch (SelectInterface)
        {
            case (int)Current_Interface_Type.CURRENT_INTERFACE_GIFTBAG:
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_LOTTERY:
                LotteryBtn.normalSprite = ButtonIconChangeName;
                LotteryBtn.hoverSprite = ButtonIconChangeName;
                LotteryBtn.pressedSprite = ButtonIconChangeName;
                LotteryBtn.disabledSprite = ButtonIconChangeName;
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_ACHIEVEMENT:
                AchievementBtn.normalSprite = ButtonIconChangeName;
                AchievementBtn.hoverSprite = ButtonIconChangeName;
                AchievementBtn.pressedSprite = ButtonIconChangeName;
                AchievementBtn.disabledSprite = ButtonIconChangeName;
                break;

            case (int)Current_Interface_Type.CURRENT_INTERFACE_SIGININ:
                SignInBtn.normalSprite = ButtonIconChangeName;
                SignInBtn.hoverSprite = ButtonIconChangeName;
                SignInBtn.pressedSprite = ButtonIconChangeName;
                SignInBtn.disabledSprite = ButtonIconChangeName;
                break;
        }
    }

    //检查佩戴道具是否发生变化，变化则向数据库发送消息
    void ChangePlayerEquipment()
    {//是PlayerEquipmentView界面类型达到查看类型的状态

        // Does nothing when no role/car panel was built. It reads the view's buy status for
        // tempEquipmentID. When that is false and the id is not equipped, a HANDLE_SET request is
        // sent and the view is kept. When it is false and the id is already equipped, or when it
        // is true, hasBuyedPropId is set for the view's equipType and the view closes with a
        // refresh. Example: tempEquipmentID 105, driver 101, status false → request with propId
        // 105 sent.
        if (obRole == null)
        {
            return;
        }

        PlayerEquipmentView ComObj = obRole.GetComponent<PlayerEquipmentView>();

        bool IsBuy = false;

        IsBuy = ComObj.GetPropBuyStatus(ComObj.tempEquipmentID);

        if (!IsBuy)//如果当前属性发生变化，发送请求改变数据库数据
        {
            HandleProp0Request _handleProp0Request = new HandleProp0Request();

            //设置要改变的道具ID
            _handleProp0Request.propId = ComObj.tempEquipmentID;

            // The id is compared with all three equipped ids, whatever the view's type.
            if (_handleProp0Request.propId == UserInfos.GetInstance().driverNowPropId
               || _handleProp0Request.propId == UserInfos.GetInstance().carNowPropId
               || _handleProp0Request.propId == UserInfos.GetInstance().wheelNowPropId)
            {
                // For the driver, car and wheel types, hasBuyedPropId becomes the request id. Any
                // other equipType leaves it unchanged.
                switch (ComObj.equipType)
                {
                    case (int)NewPropVO.Prop_type.TYPE_DRIVER:
                        UserInfos.GetInstance().hasBuyedPropId = _handleProp0Request.propId;
                        break;

                    case (int)NewPropVO.Prop_type.TYPE_CAR:
                        UserInfos.GetInstance().hasBuyedPropId = _handleProp0Request.propId;
                        break;

                    case (int)NewPropVO.Prop_type.TYPE_WHEEL:
                        UserInfos.GetInstance().hasBuyedPropId = _handleProp0Request.propId;
                        break;

                    default:
                        break;
                }

                ComObj.DestorySelfByRefreshShow();
            }
            else
            {
                _handleProp0Request.handleType = (int)Prop.Handle_Type.HANDLE_SET;

                ApplicationFacade.GetInstance().SendNotification(HandleProp0Command.Name, _handleProp0Request);
            }


        }
        else
        {
            // When the status is true, hasBuyedPropId is set back to the id already equipped for
            // the view's type. The refresh shows the current equipment.
            switch (ComObj.equipType)
            {
                case (int)NewPropVO.Prop_type.TYPE_DRIVER:
                    UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().driverNowPropId;
                    break;

                case (int)NewPropVO.Prop_type.TYPE_CAR:
                    UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().carNowPropId;
                    break;

                case (int)NewPropVO.Prop_type.TYPE_WHEEL:
                    UserInfos.GetInstance().hasBuyedPropId = UserInfos.GetInstance().wheelNowPropId;
                    break;

                default:
                    break;
            }
            ComObj.DestorySelfByRefreshShow();
        }


    }

    #endregion

}
