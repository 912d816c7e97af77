/*
 * Runs an NGUI screen where the player browses, previews and buys props of one kind at a time:
 * types 1, 2 and 3 use the driver, car and wheel "now" ids, and type 4 only registers
 * BuffEquipmentMediator. Start2 picks the type, loads the item prefab, fills Grid with one
 * ClickEquipmentItem per prop, owned ones first, then builds a showPlayerProp preview, sets the
 * stat, price and buy-button labels and registers a mediator. Each grid item holds ShowItemId as a
 * delegate, which re-skins the preview and refreshes the labels for the chosen prop. The grid
 * children, the preview in playerProp, the item prefab in ob, the atlas in ui and the last-built
 * item in temp are shared between these methods. Init must run before Start2, and the preview must
 * exist before ShowItemId runs. OnDestroy removes both mediators.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerEquipmentView : MonoBehaviour
{
    public List<int> buyListId = new List<int>();
    public UILabel playerPropName;
    public UILabel price;
    public UISprite currencyIcon;
    public UIButton buyBtn;
    public UIButton closeBtn;
    public GameObject Grid;
    /// <summary>
    /// Object hidden by Start2 for types 1 to 3.
    /// </summary>
    public GameObject isInput;
    [HideInInspector]
    public GameObject ob;
    [HideInInspector]
    public UIAtlas ui;
    [HideInInspector]
    public showPlayerProp playerProp;
    public int buffType = 4;
    /// <summary>
    /// Callback run by DestorySelfByRefreshShow just before the view destroys itself.
    /// </summary>
    public ShowPanel show;
    public ToGiftBagShow toGiftBagShow;

    [HideInInspector]
    public List<int> clientPropIdList = new List<int>();

    [HideInInspector]
    public int tempEquipmentID;
    [HideInInspector]
    public ClickEquipmentItem temp;

    /// <summary>
    /// Type last passed to Start2.
    /// </summary>
    public int equipType;

    public delegate void ShowPanel();
    public delegate void ToGiftBagShow();

    /// <summary>
    /// Icon names are split at '_' and only the part before the first underscore is used as the
    /// texture or layout key.
    /// </summary>
    private char[] subLineSplit = { '_' };
    public GameObject Driverskill;
    public GameObject Driverproperty;
    public GameObject Carskill;
    public GameObject Carproperty;

    public UILabel roleGrade;
    public UILabel roleGrowup;
    public UILabel roleFlyCarTime;
    public UILabel roleMagneTime;
    public UILabel roleInvincibleTime;
    public UILabel roleFlyStarRate;//角色属性面板

    public UILabel roleSkillDescribe;


    public UILabel carGrade;
    public UILabel carGrowUp;
    public UILabel carScoreAdd;
    public UILabel carCornAdd;/////////车辆属性面板

    //技能描述
    public UILabel carSkillDescribe0;
    public UILabel carSkillDescribe1;
    public UILabel carSkillDescribe2;

    //super车特有UI
    public GameObject superCarTip;
    public GameObject superCarBuyedTip;
    public UISprite superCarBuy;

    /// <summary>
    /// Calls Init when the component wakes, so every reference below is filled before another
    /// script can call Start2.
    /// </summary>
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Takes the widgets from the GetCommponent list on the same object, so the inspector values
    /// are replaced. Each index must match the prefab's list: slots 5 to 10, 25 and 26 are read as
    /// raw GameObjects, and the rest go through GetDefaultGB with the widget type.
    /// </summary>
    private void Init()
    {
        GetCommponent getcommpnent = gameObject.GetComponent<GetCommponent>();
        playerPropName = getcommpnent.GetDefaultGB<UILabel>(0);
        price = getcommpnent.GetDefaultGB<UILabel>(1);

        currencyIcon = getcommpnent.GetDefaultGB<UISprite>(2);
        buyBtn = getcommpnent.GetDefaultGB<UIButton>(3);

        closeBtn = getcommpnent.GetDefaultGB<UIButton>(4);
        Grid = getcommpnent.defaultGameObject[5];

        isInput = getcommpnent.defaultGameObject[6];

        Driverskill = getcommpnent.defaultGameObject[7];//获取角色技能展示物器
        Driverproperty = getcommpnent.defaultGameObject[8];//获取角色属性展示物器
        Carskill = getcommpnent.defaultGameObject[9];//获取车辆技能展示物器
        Carproperty = getcommpnent.defaultGameObject[10];//获取车辆属性展示物器

        roleGrade = getcommpnent.GetDefaultGB<UILabel>(11);
        roleGrowup = getcommpnent.GetDefaultGB<UILabel>(12);
        roleFlyCarTime = getcommpnent.GetDefaultGB<UILabel>(13);
        roleMagneTime = getcommpnent.GetDefaultGB<UILabel>(14);
        roleInvincibleTime = getcommpnent.GetDefaultGB<UILabel>(15);
        roleFlyStarRate = getcommpnent.GetDefaultGB<UILabel>(16);
        roleSkillDescribe = getcommpnent.GetDefaultGB<UILabel>(17);


        carGrade = getcommpnent.GetDefaultGB<UILabel>(18);
        carGrowUp = getcommpnent.GetDefaultGB<UILabel>(19);
        carScoreAdd = getcommpnent.GetDefaultGB<UILabel>(20);
        carCornAdd = getcommpnent.GetDefaultGB<UILabel>(21);

        carSkillDescribe0 = getcommpnent.GetDefaultGB<UILabel>(22);
        carSkillDescribe1 = getcommpnent.GetDefaultGB<UILabel>(23);
        carSkillDescribe2 = getcommpnent.GetDefaultGB<UILabel>(24);



        //限时超跑
        superCarTip = getcommpnent.defaultGameObject[25];
        superCarBuyedTip = getcommpnent.defaultGameObject[26];
        superCarBuy = getcommpnent.GetDefaultGB<UISprite>(27);
    }

    /// <summary>
    /// With isShow true this hides the buy button and the currency icon's parent, and shows
    /// superCarTip only if prop 20007 is not yet bought. With isShow false it shows both again and
    /// always hides the tip. For example, isShow true with 20007 owned hides both the buy button
    /// and the tip.
    /// </summary>
    private void IsHideLabelWhenShowSuperCar(bool isShow)
    {
        buyBtn.gameObject.SetActive(!isShow);
        currencyIcon.transform.parent.gameObject.SetActive(!isShow);

        if (UserInfos.GetInstance().buyedProp(20007))
        {
            superCarTip.SetActive(false);
        }
        else
        {
            superCarTip.SetActive(isShow);
        }
    }

    /// <summary>
    /// 初始化道具界面
    /// </summary>
    /// <param name="type"></param>
    public void Start2(int type)
    {
        // Resets the tip first; OrderBuyedEquipment may turn it back on for prop 20007.
        superCarTip.SetActive(false);
        // Empties the grid so a repeated Start2 does not stack a second set of items.
        GameUtils.ClearUIGrideList(Grid, Grid.GetComponent<UIGrid>());
        equipType = type;
        // Must load before InitItemEquipment, because SetItemInfo clones this prefab.
        ob = ResManager.Load("Prefab/Main/Equipment/EquipmentItems") as GameObject;//加载道具预制体

        switch (type)
        {
            case 1:
                playerPropName.text = NewPropParseXML.GetPropById(UserInfos.GetInstance().driverNowPropId).propName;
                // The name and price show the currently equipped prop until an item is picked.
                SetPropPriceLabel(UserInfos.GetInstance().driverNowPropId);
                InitItemEquipment(type);

                isInput.SetActive(false);
                // Types 1 and 2 switch between the driver panels and the car panels; type 3 leaves
                // whichever pair was last shown.
                ShowDriverCarPropertySkill(true);

                // Runs after the grid is built, so it can find the equipped item, select it and
                // clear every other item.
                UpdataEquipmentSelected(UserInfos.GetInstance().driverNowPropId, true);

                // The mediator is registered only after the UI is built; types 1 to 3 use the same
                // mediator name.
                ApplicationFacade.GetInstance().RegisterMediator(new PlayerEquipmentViewMediator(PlayerEquipmentViewMediator.NAME, this));
                break;
            case 2:
                playerPropName.text = NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).propName;
                SetPropPriceLabel(UserInfos.GetInstance().carNowPropId);
                InitItemEquipment(type);

                isInput.SetActive(false);
                ShowDriverCarPropertySkill(false);

                UpdataEquipmentSelected(UserInfos.GetInstance().carNowPropId, true);

                ApplicationFacade.GetInstance().RegisterMediator(new PlayerEquipmentViewMediator(PlayerEquipmentViewMediator.NAME, this));
                break;
            case 3:
                playerPropName.text = NewPropParseXML.GetPropById(UserInfos.GetInstance().wheelNowPropId).propName;
                SetPropPriceLabel(UserInfos.GetInstance().wheelNowPropId);
                InitItemEquipment(type);

                // The wheel case does not switch panels or mark a selection.
                isInput.SetActive(false);

                ApplicationFacade.GetInstance().RegisterMediator(new PlayerEquipmentViewMediator(PlayerEquipmentViewMediator.NAME, this));
                break;
            case 4:
                // Type 4 builds no grid or preview here; it only registers the buff mediator.
                ApplicationFacade.GetInstance().RegisterMediator(new BuffEquipmentMediator(BuffEquipmentMediator.NAME, this));
                break;
        }
    }

    /// <summary>
    /// true shows the driver skill and property panels and hides the car ones; false does the
    /// reverse.
    /// </summary>
    private void ShowDriverCarPropertySkill(bool ShowDriver)
    {
        Driverskill.gameObject.SetActive(ShowDriver);
        Driverproperty.gameObject.SetActive(ShowDriver);

        Carskill.gameObject.SetActive(!ShowDriver);
        Carproperty.gameObject.SetActive(!ShowDriver);
    }

    /// <summary>
    /// For types 1 to 3 this builds the grid, then the preview; the preview must come second
    /// because ShowItemId, stored on each item, needs playerProp. Type 4 and unknown types do
    /// nothing.
    /// </summary>
    public void InitItemEquipment(int type)
    {
        switch (type)
        {
            case 1:
                ShowEquipmentsDetails(UserInfos.GetInstance().driverNowPropId, 1);
                ShowCurrentSelectPropInfo(UserInfos.GetInstance().driverNowPropId, 1);
                break;
            case 2:
                ShowEquipmentsDetails(UserInfos.GetInstance().carNowPropId, 2);
                ShowCurrentSelectPropInfo(UserInfos.GetInstance().carNowPropId, 2);
                break;
            case 3:
                ShowEquipmentsDetails(UserInfos.GetInstance().wheelNowPropId, 3);
                ShowCurrentSelectPropInfo(UserInfos.GetInstance().wheelNowPropId, 3);
                break;
            case 4:
                break;
        }
    }

    /// <summary>
    /// 调用排序已购买的道具装备函数
    /// </summary>
    /// <param name="nowPropId">默认值</param>
    /// <param name="type">具体类型</param>
    private void ShowEquipmentsDetails(int nowPropId, int type)
    {
        // OrderBuyedEquipment reads propNowId for the buy button and the highlight, so it must be
        // set first.
        UserInfos.GetInstance().propNowId = nowPropId;
        OrderBuyedEquipment(type);
    }

    /// <summary>
    /// 排序已购买的道具装备
    /// </summary>
    public void OrderBuyedEquipment(int type)
    {
        //清除掉上一轮加入的子物体
        GameUtils.ClearUIGrideList(Grid, Grid.GetComponent<UIGrid>());
        ui = ShowEquipmentAtlas(type);//加载不同的角色和车辆图标
        List<Prop> equipments = NewPropParseXML.propTypeDict[type];
        List<Prop> buyedEquipment = new List<Prop>();//创建一个新的列表，用于暂时存储已购买和未购买的装备　
        List<int> propSaveIdList = new List<int>();
        List<int> idList = new List<int>();

        switch (type)
        {
            case 1:
                // A non-empty cached owned list is used as is; an empty one is rebuilt through
                // GetBuyedDriver. For type 4 no case matches, so every catalog prop counts as
                // unowned.
                if (UserInfos.GetInstance().buyedDriverEquipment.Count == 0)
                {
                    buyedEquipment = UserInfos.GetInstance().GetBuyedDriver();
                }
                else
                {
                    buyedEquipment = UserInfos.GetInstance().buyedDriverEquipment;
                }
                break;
            case 2:
                if (UserInfos.GetInstance().buyedCarEquipment.Count == 0)
                {
                    buyedEquipment = UserInfos.GetInstance().GetBuyedCar();
                }
                else
                {
                    buyedEquipment = UserInfos.GetInstance().buyedCarEquipment;
                }
                break;
            case 3:
                if (UserInfos.GetInstance().buyedWheelEquipment.Count == 0)
                {
                    buyedEquipment = UserInfos.GetInstance().GetBuyedWheel();
                }
                else
                {
                    buyedEquipment = UserInfos.GetInstance().buyedWheelEquipment;
                }
                break;
        }
        // Called on the owned list before its ids are read, so the grid follows the order it
        // leaves.
        UserInfos.GetInstance().OrderBuyedPropEquip(buyedEquipment);
        for (int i = 0; i < buyedEquipment.Count; i++)
        {
            propSaveIdList.Add(buyedEquipment[i].propId);
            idList.Add(buyedEquipment[i].propId);
        }
        for (int j = 0; j < equipments.Count; j++)
        {
            // Adds only catalog props that are not already listed as owned, so no id appears
            // twice.
            if (propSaveIdList.IndexOf(equipments[j].propId) < 0)
            {
                idList.Add(equipments[j].propId);
            }
        }
        List<Prop> tempPropList = new List<Prop>();
        for (int k = 0; k < idList.Count; k++)
        {
            // Items are built from the catalog entry for each id, not from the owned-list objects.
            tempPropList.Add(NewPropParseXML.GetPropById(idList[k]));
        }

        foreach (var equipment in tempPropList)
        {
            SetItemInfo(equipment, type);
            // temp is now the item just added. The status passed is "not bought": true when the
            // player doesn't own the prop. It is applied to every grid child with that id.
            UpdatePropBuyStatus(!UserInfos.GetInstance().buyedProp(temp.itemId), temp.itemId);

            // Gives the item ShowItemId, so picking it can re-render the preview and labels.
            temp.tempItemId = ShowItemId;
        }

        //如果选中的属性已经购买的话，buy按钮就隐藏
        if (UserInfos.GetInstance().buyedProp(UserInfos.GetInstance().propNowId))
        {
            if (UserInfos.GetInstance().propNowId == 20007)
            {
                //设置超跑
                superCarBuyedTip.SetActive(true);
                superCarTip.SetActive(false);
            }
            else
            {
                superCarBuyedTip.SetActive(true);
                superCarTip.SetActive(false);
            }
            buyBtn.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            if (UserInfos.GetInstance().propNowId == 20007)
            {
                //设置超跑
                superCarBuyedTip.SetActive(false);
                superCarTip.SetActive(true);
            }
            else
            {
                superCarBuyedTip.SetActive(false);
                superCarTip.SetActive(false);
            }
            buyBtn.transform.parent.gameObject.SetActive(true);
        }

        // Lights up the item of the equipped prop; other items' highlights are left as they were.
        SetEquipmentedHighLight(UserInfos.GetInstance().propNowId, type);
    }

    /// <summary>
    /// 显示装备信息 动画表现装备
    /// </summary>
    /// <param name="propId"></param>
    /// <param name="type"></param>
    private void ShowCurrentSelectPropInfo(int propId, int type)
    {
        // Types 1 to 3 all go to ShowPlayerPropAnim; type 4 shows no preview.
        switch (type)
        {
            case 1:
                ShowPlayerPropAnim(propId, 1);
                break;
            case 2:
                ShowPlayerPropAnim(propId, 2);
                break;
            case 3:
                ShowPlayerPropAnim(propId, 3);
                break;
            case 4:
                break;
        }
    }

    /// <summary>
    /// 玩家属性动画
    /// </summary>
    /// <param name="propId"></param>
    /// <param name="type"></param>
    private void ShowPlayerPropAnim(int propId, int type)
    {
        GameObject ob = ResManager.Load("Prefab/Main/ShowPlayerProp") as GameObject;//加载角色和车辆预制体
        GameObject temp = NGUITools.AddChild(gameObject, ob);
        playerProp = temp.GetComponent<showPlayerProp>();
        playerProp.transform.localPosition = new Vector3(-230.78f, 60.28f, 0f);
        playerProp.transform.localScale = Vector3.one;

        playerProp.SetSpriteValue(UserInfos.GetInstance().driverNowPropId, UserInfos.GetInstance().carNowPropId);


        Prop pp = NewPropParseXML.GetPropById(propId);
        switch (type)
        {
            case 1:
                //获取当前驾驶员和车辆的值
                string[] driver = pp.icon.Split(subLineSplit);
                Texture textrue_driver = Resources.Load<Texture>("GameProp/Driver/" + driver[0]);

                // The driver's offset comes from the equipped car's icon key, because
                // GetDriverIconPosition is keyed by car: entry 0 places the driver, 1 the front
                // wheel and 2 the back wheel.
                Prop pp2 = NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId);
                string[] driver2 = pp2.icon.Split(subLineSplit);

                //获取驾驶员的位置信息
                playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(driver2[0])[0]);
                playerProp.showProp.mainTexture = textrue_driver;
                RefreshProperty(type, propId);

                roleSkillDescribe.text = pp.description;

                //获取车辆的前轮和后轮的位置信息
                playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(driver2[0])[1]);
                playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(driver2[0])[2]);
                break;
            case 2:
                string[] car = pp.icon.Split(subLineSplit);

                //获取驾驶员车辆的图片信息
                Texture textrue_car = Resources.Load<Texture>("GameProp/Car/" + car[0]);

                //获取驾驶者光环位置信息
                playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(car[0])[0]);

                //获取驾驶员车辆的前轮和后轮的位置信息
                playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(car[0])[1]);
                playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(car[0])[2]);

                playerProp.showCar.mainTexture = textrue_car;
                RefreshProperty(type, propId);

                //技能描述
                carSkillDescribe0.gameObject.SetActive(false);
                carSkillDescribe1.gameObject.SetActive(false);
                carSkillDescribe2.gameObject.SetActive(false);
                string skillDes = pp.description;
                char[] subSplit = { '|' };
                string[] splitString = skillDes.Split(subSplit);
                for (int i = 0; i < splitString.Length; i++)
                {
                    if (i == 0)
                    {
                        carSkillDescribe0.gameObject.SetActive(true);
                        carSkillDescribe0.text = splitString[0];
                    }
                    else if (i == 1)
                    {
                        carSkillDescribe1.gameObject.SetActive(true);
                        carSkillDescribe1.text = splitString[1];
                    }
                    else if (i == 2)
                    {
                        carSkillDescribe2.gameObject.SetActive(true);
                        carSkillDescribe2.text = splitString[2];
                    }
                }
                break;
            case 3:
                // The wheel case only changes the wheel textures and layout; RefreshProperty is
                // not called, so the stat labels keep their last values.
                string[] wheel = pp.icon.Split(subLineSplit);
                Texture textrue_wheel = Resources.Load<Texture>("GameProp/Wheel/" + wheel[0]);

                Prop pp3 = NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId);
                string[] driver3 = pp3.icon.Split(subLineSplit);

                //获取驾驶者光环位置信息
                playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(driver3[0])[0]);
                //获取驾驶员车辆的前轮和后轮的位置信息
                playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(driver3[0])[1]);
                playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(driver3[0])[2]);
                playerProp.showBWheel.mainTexture = textrue_wheel;
                playerProp.showFWheel.mainTexture = textrue_wheel;
                break;
        }

    }

    /// <summary>
    /// 刷新道具属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="PropId"></param>
    public void RefreshProperty(int type, int PropId)
    {
        byte grade = 1;
        if (!UserInfos.GetInstance().buyedProp(PropId))
        {
            grade = 1;
        }
        else
        {
            for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++)
            {
                PlayerPropVO ppvo = UserInfos.GetInstance().tempPlayerPropVO[i];
                if (PropId == ppvo.propId)
                {
                    grade = ppvo.grade;
                    break;
                }
            }
        }

        if (type == 1)
        {
            ShowDriverProperty(PropId, grade);
        }
        else if (type == 2)
        {
            ShowCarProperty(PropId, grade);
        }
    }

    /// <summary>
    /// Sets isUpgradeRole to false only for grade 1 and true for any other grade, then fills the
    /// role labels from the growth entry for that id and grade. The three times get "秒" appended,
    /// and the rate gets symbol[0].
    /// </summary>
    private void ShowDriverProperty(int propId, byte grade)
    {
        if (grade == 1)
        {
            GuidePayManage.GetInstance().isUpgradeRole = false;
        }
        else
        {
            GuidePayManage.GetInstance().isUpgradeRole = true;
        }
        RoleGrowUpEntity rgu = RoleGrowUpParseXML.GetRoleGrowUpEntityById(propId, grade);

        roleGrade.text = rgu.grade.ToString();
        roleGrowup.text = rgu.upVal.ToString();
        roleFlyCarTime.text = rgu.flyCarTime.ToString() + "秒";
        roleMagneTime.text = rgu.magnetTime.ToString() + "秒";
        roleInvincibleTime.text = rgu.godTime.ToString() + "秒";
        roleFlyStarRate.text = rgu.flyStarRate.ToString() + UserInfos.GetInstance().symbol[0];
    }

    /// <summary>
    /// Prop 20007 calls IsHideLabelWhenShowSuperCar(true) and any other prop calls it with false.
    /// After that, isUpgradeCar is false only for grade 1, and the four car labels are filled from
    /// the growth entry for that id and grade.
    /// </summary>
    private void ShowCarProperty(int propId, byte grade)
    {
        if (propId == 20007)
        {
            IsHideLabelWhenShowSuperCar(true);

            if (grade == 1)
            {
                GuidePayManage.GetInstance().isUpgradeCar = false;
            }
            else
            {
                GuidePayManage.GetInstance().isUpgradeCar = true;
            }
            CarGrowUpEntity crg = CarGrowUpParseXML.GetCarGrowUpEntityById(propId, grade);
            carGrade.text = crg.grade.ToString();
            carGrowUp.text = crg.upVal.ToString();
            carScoreAdd.text = crg.addScore.ToString() + UserInfos.GetInstance().symbol[0];
            carCornAdd.text = crg.addCorn.ToString() + UserInfos.GetInstance().symbol[0];
        }
        else
        {
            IsHideLabelWhenShowSuperCar(false);
            if (grade == 1)
            {
                GuidePayManage.GetInstance().isUpgradeCar = false;
            }
            else
            {
                GuidePayManage.GetInstance().isUpgradeCar = true;
            }
            CarGrowUpEntity crg = CarGrowUpParseXML.GetCarGrowUpEntityById(propId, grade);
            carGrade.text = crg.grade.ToString();
            carGrowUp.text = crg.upVal.ToString();
            carScoreAdd.text = crg.addScore.ToString() + UserInfos.GetInstance().symbol[0];
            carCornAdd.text = crg.addCorn.ToString() + UserInfos.GetInstance().symbol[0];
        }
    }

    /// <summary>
    /// 显示道具Atlas
    /// </summary>
    /// <param name="type"></param>
    private UIAtlas ShowEquipmentAtlas(int type)
    {
        UIAtlas atlas = null;
        switch (type)
        {
            case 1:
                atlas = Resources.Load("GameProp/Driver/DriverAtlas", typeof(UIAtlas)) as UIAtlas;
                break;
            case 2:
                atlas = Resources.Load("GameProp/Car/CarAtlas", typeof(UIAtlas)) as UIAtlas;
                break;
            case 3:
                break;
            case 4:
                break;
        }
        return atlas;
    }

    /// <summary>
    /// 在Grid上创建一个新的子物体
    /// </summary>
    /// <param name="pp"></param>
    /// <param name="type"></param>
    private void SetItemInfo(Prop pp, int type)
    {
        GameObject temp = NGUITools.AddChild(Grid, ob);//创建一个新的UI对象
        this.temp = temp.GetComponent<ClickEquipmentItem>();//为新创建的物体获取ClickEquipmentItem脚本的引用
        this.temp.propName.atlas = ui;
        this.temp.SetValue(pp, type);
        Grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 更新道具的购买状态
    /// </summary>
    /// <param name="status"></param>
    /// <param name="propId"></param>
    public void UpdatePropBuyStatus(bool status, int propId)
    {
        int childCount = Grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform tempObject = Grid.transform.GetChild(i);
            ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
            if (item.itemId == propId)
            {
                item.SetBuyStatus(status);
            }
        }
    }

    /// <summary>
    /// 设置装备的选中高亮状况
    /// </summary>
    /// <param name="equipmentId"></param>
    public void SetEquipmentedHighLight(int equipmentId, int type)
    {
        if (type != 4)
        {
            int childCount = Grid.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform tempObject = Grid.transform.GetChild(i);
                ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
                if (item.itemId == equipmentId)
                {
                    item.selected.enabled = true;
                }
            }
        }
        else
        {
            int childCount = Grid.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform tempObject = Grid.transform.GetChild(i);
                ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
                if (item.itemId == equipmentId)
                {
                    item.selected.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// 设置增益道具的数量显示
    /// </summary>
    /// <param name="count"></param>
    /// <param name="propId"></param>
    public void SetBuyedBuffCount(int count, int propId)
    {
        int childCount = Grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform tempObject = Grid.transform.GetChild(i);
            ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
            if (item.itemId == propId)
            {
                if (count == 0)
                {
                    int numTemp = int.Parse(item.buffNum.text) + count;
                    item.buffNum.text = string.Format("{0}", numTemp); ;
                    item.buffNum.color = Color.red;
                }
                else
                {
                    int numTemp = int.Parse(item.buffNum.text) + count;
                    item.buffNum.text = string.Format("{0}", numTemp); ;
                    item.buffNum.color = Color.blue;
                }
            }
        }
    }

    /// <summary>
    /// 设置增益道具的数量显示为0
    /// </summary>
    /// <param name="count"></param>
    /// <param name="propId"></param>
    public void SetBuyedBuffCountToZero(int count, int propId)
    {
        int childCount = Grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform tempObject = Grid.transform.GetChild(i);
            ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
            if (item.itemId == propId)
            {
                if (count == 0)
                {
                    item.buffNum.text = string.Format("{0}", count); ;
                    item.buffNum.color = Color.red;
                }
                else
                {
                    item.buffNum.text = string.Format("{0}", count); ;
                    item.buffNum.color = Color.blue;
                }
            }
        }
    }

    /// <summary>
    /// 更新道具的购买数量
    /// </summary>
    /// <param name="propId"></param>
    /// <param name="count"></param>
    public void UpdatePropBuyNum(int propId, int count)
    {
        int childCount = Grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform tempObject = Grid.transform.GetChild(i);
            ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
            if (item.itemId == propId)
            {
                if (count == 0)
                {
                    item.buffNum.text = string.Format("{0}", count);
                    item.buffNum.color = Color.red;
                }
                else
                {
                    item.buffNum.text = string.Format("{0}", count);
                    item.buffNum.color = Color.blue;
                }
            }
        }
    }

    /// <summary>
    /// 获取某个道具的购买状态
    /// </summary>
    /// <param name="propId"></param>
    /// <returns></returns>
    public bool GetPropBuyStatus(int propId)
    {
        int childCount = Grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform tempObject = Grid.transform.GetChild(i);
            ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
            if (item.itemId == propId)
            {
                return item.isBuyed;
            }
        }
        return true;
    }

    /// <summary>
    /// 前三大类道具列表的切换显示
    /// </summary>
    /// <param name="propId"></param>
    /// <param name="type"></param>
    /// <param name="IschangeSelected"></param>
    private void ShowItemId(int propId, int type, bool IschangeSelected)
    {
        Prop pp = NewPropParseXML.GetPropById(propId);
        if (type == 2)
        {
            playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(pp.icon.Split(subLineSplit)[0])[0]);
            playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(pp.icon.Split(subLineSplit)[0])[1]);
            playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(pp.icon.Split(subLineSplit)[0])[2]);
        }
        else if (type == 1)
        {
            // Texture assets loaded through Resources keep their asset name, so the name of the
            // car texture shown is the same key its icon produced.
            playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(playerProp.showCar.mainTexture.name)[0]);
            playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(pp.icon.Split(subLineSplit)[0])[1]);
            playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(pp.icon.Split(subLineSplit)[0])[2]);
        }
        else if (type == 3)
        {
            playerProp.SetDriverIconPosition(playerProp.GetDriverIconPosition(playerProp.showCar.mainTexture.name)[0]);
            playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[1]);
            playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[2]);
        }

        switch (type)
        {
            case 1:
                string[] driver = pp.icon.Split(subLineSplit);
                Texture textrue_driver = Resources.Load<Texture>("GameProp/Driver/" + driver[0]);

                playerProp.showProp.mainTexture = textrue_driver;
                RefreshProperty(type, propId);

                //技能描述
                roleSkillDescribe.text = pp.description;

                UpdataEquipmentSelected(propId, IschangeSelected);
                // Runs after UpdataEquipmentSelected and places the wheels by the equipped car's
                // key, replacing the wheel positions set from the driver's key above.
                playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[1]);
                playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(NewPropParseXML.GetPropById(UserInfos.GetInstance().carNowPropId).icon.Split(subLineSplit)[0])[2]);
                break;
            case 2:
                string[] car = pp.icon.Split(subLineSplit);
                Texture textrue_car = Resources.Load<Texture>("GameProp/Car/" + car[0]);

                playerProp.showCar.mainTexture = textrue_car;
                RefreshProperty(type, propId);

                //技能描述
                carSkillDescribe0.gameObject.SetActive(false);
                carSkillDescribe1.gameObject.SetActive(false);
                carSkillDescribe2.gameObject.SetActive(false);
                string skillDes = pp.description;
                char[] subSplit = { '|' };
                string[] splitString = skillDes.Split(subSplit);
                for (int i = 0; i < splitString.Length; i++)
                {
                    if (i == 0)
                    {
                        carSkillDescribe0.gameObject.SetActive(true);
                        carSkillDescribe0.text = splitString[0];
                    }
                    else if (i == 1)
                    {
                        carSkillDescribe1.gameObject.SetActive(true);
                        carSkillDescribe1.text = splitString[1];
                    }
                    else if (i == 2)
                    {
                        carSkillDescribe2.gameObject.SetActive(true);
                        carSkillDescribe2.text = splitString[2];
                    }
                }

                // A picked car also brings its own wheels, taken from wheelIcon rather than the
                // equipped wheel.
                string[] wheel = pp.wheelIcon.Split(subLineSplit);
                Texture textrue_wheel1 = Resources.Load<Texture>("GameProp/Wheel/" + wheel[0]);
                playerProp.showFWheel.mainTexture = textrue_wheel1;
                playerProp.showBWheel.mainTexture = textrue_wheel1;

                UpdataEquipmentSelected(propId, IschangeSelected);
                playerProp.SetWheelFIconPosition(playerProp.GetDriverIconPosition(car[0])[1]);
                playerProp.SetWheelBIconPosition(playerProp.GetDriverIconPosition(car[0])[2]);
                break;
            case 3:
                string[] wheel3 = pp.icon.Split(subLineSplit);
                Texture textrue_wheel3 = Resources.Load<Texture>("GameProp/Wheel/" + wheel3[0]);
                playerProp.showFWheel.mainTexture = textrue_wheel3;
                playerProp.showBWheel.mainTexture = textrue_wheel3;
                break;
            case 4:
                break;
        }
        // The name, tempEquipmentID and price update for every type, type 4 included.
        playerPropName.text = pp.propName;
        tempEquipmentID = propId;
        SetPropPriceLabel(propId);

        // Type 4 leaves the buy button and tips as they are.
        if (type == 4)
        {
        }
        else
        {
            //如果选中的属性已经购买的话，buy按钮就隐藏
            if (UserInfos.GetInstance().buyedProp(propId))
            {
                if (propId == 20007)
                {
                    //设置超跑
                    superCarBuyedTip.SetActive(true);
                    superCarTip.SetActive(false);
                }
                else
                {
                    superCarBuyedTip.SetActive(true);
                    superCarTip.SetActive(false);
                }
                buyBtn.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                if (propId == 20007)
                {
                    //设置超跑
                    superCarBuyedTip.SetActive(false);
                    superCarTip.SetActive(true);
                }
                else
                {
                    superCarBuyedTip.SetActive(false);
                    superCarTip.SetActive(false);
                }
                // This runs after RefreshProperty. For an unowned car it shows the currency icon's
                // parent again, which IsHideLabelWhenShowSuperCar may have hidden; buyBtn's own
                // object is not touched here.
                currencyIcon.transform.parent.gameObject.SetActive(true);
                buyBtn.transform.parent.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 更新d点击的道具的选中状况的显示
    /// </summary>
    /// <param name="PropId"></param>
    /// <param name="IschangeSelected"></param>
    public void UpdataEquipmentSelected(int PropId, bool IschangeSelected)
    {
        if (IschangeSelected)
        {
            int childCount = Grid.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform tempObject = Grid.transform.GetChild(i);
                ClickEquipmentItem item = tempObject.GetComponent<ClickEquipmentItem>();
                if (item.itemId == PropId)
                {
                    item.SetSelectedStatus(true);
                }
                else
                {
                    item.SetSelectedStatus(false);
                }
            }
        }
    }

    /// <summary>
    /// 根据不同的道具展示不同的价格
    /// </summary>
    /// <param name="propId"></param>
    private void SetPropPriceLabel(int propId)
    {
        Prop pp = NewPropParseXML.GetPropById(propId);
        price.text = pp.price.ToString();
        int currency = int.Parse(pp.currency);
        if (currency != 0)
        {
            Prop pp2 = NewPropParseXML.GetPropById(currency);
            currencyIcon.spriteName = pp2.icon;
        }
    }

    /// <summary>
    /// 销毁自身
    /// </summary>
    public void DestorySelf()
    {
        // Unity destroys the object at the end of the frame, and that runs OnDestroy, which
        // removes the mediators.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 刷新(不是销毁自身)
    /// </summary>
    public void DestorySelfByRefreshShow()
    {
        // If show is null nothing happens and the view stays. Otherwise show runs first, then the
        // view is destroyed.
        if (show != null)
        {
            show();
            DestorySelf();
        }
    }

    /// <summary>
    /// Removes both mediator names whichever one Start2 registered, so neither outlives this view.
    /// </summary>
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(PlayerEquipmentViewMediator.NAME);
        ApplicationFacade.GetInstance().RemoveMediator(BuffEquipmentMediator.NAME);
    }

    /// <summary>
    /// 清理子节点
    /// </summary>
    public void ClearGridItems()
    {
        GameUtils.ClearUIGrideList(Grid, Grid.GetComponent<UIGrid>());
    }
}
