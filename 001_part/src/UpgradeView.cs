/*
 * Drives an NGUI panel for buying and upgrading equipment, with SelectType 1 for role items and 2
 * for car items. Awake copies every widget reference out of an indexed component list. Start
 * registers an UpgradeMediator, loads the list-item prefab and builds the grid for the current
 * tab. Building lists bought items first, sorted by grade from high to low, then unbought items in
 * config order, and wires each item's click back to ShowItemId. Choosing an item sets SelectID,
 * and the icon, description, buy/upgrade/full-grade panel, price and stat sliders are then redrawn
 * from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeView : MonoBehaviour {
    public UIToggle role, car;

    public UIButton closeBtn;
    public UILabel RoleSkill0, CarSkill0, CarSkill1, CarSkill2;
    public UISprite ShowIcon;

    public GameObject RoleGrid;

    /// <summary>
    /// Set through SetSelectedType before Start to pick the tab that opens first; most branches in
    /// this class act only on 1 or 2.
    /// </summary>
    public int SelectType = 0;//当前选中属性，1ROLE ，2CAR

    public int SelectID = 0;
    /// <summary>
    /// When non-zero at Start, this item is shown in place of the equipped one once the grid is
    /// built.
    /// </summary>
    public int GiftBagChangeSelectId = 0;

    public UILabel PlayerName;
    public UIButton UpgradeBtn;

    //角色升级属性
    //角色公共属性
    public UILabel RoleGrade,
          RoleGrowUp,
                 RoleMagneTime,
                 RoleFlyStarRate,
                 RoleGiantTime,
                 RoleFlyCarTime;

    //角色升级属性-over

    //车辆升级属性
    public UILabel CarGrade,
                 CarGrowUp,
                 CarScoreAdd,
                 CarCornAdd;
    //车辆升级属性-over

    //升级
    public UILabel UpgradeCost, BuyCost;
    public UIButton BuyBtn;

    //判定是否购买
    public byte SelectGrade = 1;//默认购买1级

    #region 进度条生成
    //角色进度条
    public UISlider RMagne, RFlyStar, RGiant, RFlyCar;

    //车辆进度条
    public UISlider CScore, CCorn;
    #endregion

    #region 设置购买按钮文字，升级按钮文字，设置等级上限按钮
    public UISprite UpgradeCostIcon, BuyCostIcon;
    public GameObject UpgradeShow, BuyShow;
    public UISpriteAnimation UpgradeEffect;
    public GameObject CarGrid;
    public GameObject RoleScrolllView, CarScrolllView;
    public UISprite FullGradeShow;
    #endregion
    public GameObject SuperCarTip;
    public UISprite superCarBuy;


    [HideInInspector]
    public GameObject ob;
    [HideInInspector]
    public UIAtlas ui;
    [HideInInspector]
    public UIAtlas iconUiAtlas;
    [HideInInspector]
    public ClickEquipmentItem temp;

    /// <summary>
    /// Filling the fields in Awake means they are ready before Start and before any other object's
    /// Start calls into this view.
    /// </summary>
    void Awake() {
        Init();
    }

    /// <summary>
    /// Every field is taken by fixed index from the GetCommponent component on this object, some
    /// typed through GetDefaultGB and some as raw GameObjects from defaultGameObject. Indices 0 to
    /// 40 must match the order of that component's list; a shifted entry puts the wrong widget into
    /// a field or fails the typed lookup.
    /// </summary>
    void Init() {
        GetCommponent gc = gameObject.GetComponent<GetCommponent>();

        role = gc.GetDefaultGB<UIToggle>(0);
        car = gc.GetDefaultGB<UIToggle>(1);

        closeBtn = gc.GetDefaultGB<UIButton>(2);
        RoleSkill0 = gc.GetDefaultGB<UILabel>(3);
        CarSkill0 = gc.GetDefaultGB<UILabel>(4);
        CarSkill1 = gc.GetDefaultGB<UILabel>(5);
        CarSkill2 = gc.GetDefaultGB<UILabel>(6);
        ShowIcon = gc.GetDefaultGB<UISprite>(7);
        RoleGrid = gc.defaultGameObject[8];
        PlayerName = gc.GetDefaultGB<UILabel>(9);
        UpgradeBtn = gc.GetDefaultGB<UIButton>(10);

        RoleGrade = gc.GetDefaultGB<UILabel>(11);
        RoleGrowUp = gc.GetDefaultGB<UILabel>(12);
        RoleMagneTime = gc.GetDefaultGB<UILabel>(13);
        RoleFlyStarRate = gc.GetDefaultGB<UILabel>(14);
        RoleGiantTime = gc.GetDefaultGB<UILabel>(15);
        RoleFlyCarTime = gc.GetDefaultGB<UILabel>(16);

        CarGrade = gc.GetDefaultGB<UILabel>(17);
        CarGrowUp = gc.GetDefaultGB<UILabel>(18);
        CarScoreAdd = gc.GetDefaultGB<UILabel>(19);
        CarCornAdd = gc.GetDefaultGB<UILabel>(20);

        UpgradeCost = gc.GetDefaultGB<UILabel>(21);

        BuyCost = gc.GetDefaultGB<UILabel>(22);
        BuyBtn = gc.GetDefaultGB<UIButton>(23);
        RMagne = gc.GetDefaultGB<UISlider>(24);
        RFlyStar = gc.GetDefaultGB<UISlider>(25);
        RGiant = gc.GetDefaultGB<UISlider>(26);
        RFlyCar = gc.GetDefaultGB<UISlider>(27);
        CScore = gc.GetDefaultGB<UISlider>(28);
        CCorn = gc.GetDefaultGB<UISlider>(29);
        UpgradeCostIcon = gc.GetDefaultGB<UISprite>(30);
        BuyCostIcon = gc.GetDefaultGB<UISprite>(31);
        UpgradeShow = gc.defaultGameObject[32];
        BuyShow = gc.defaultGameObject[33];
        UpgradeEffect = gc.GetDefaultGB<UISpriteAnimation>(34);
        CarGrid = gc.defaultGameObject[35];
        RoleScrolllView = gc.defaultGameObject[36];
        CarScrolllView = gc.defaultGameObject[37];
        FullGradeShow = gc.GetDefaultGB<UISprite>(38);
        SuperCarTip = gc.defaultGameObject[39];
        superCarBuy = gc.GetDefaultGB<UISprite>(40);
    }
    // Use this for initialization
    void Start() {
        // Registered under UpgradeMediator.NAME before the grid is built; OnDestroy removes it by
        // the same name.
        ApplicationFacade.GetInstance().RegisterMediator(new UpgradeMediator(UpgradeMediator.NAME, this));

        // Must come before SelectItem below, since building the grid clones this prefab.
        ob = ResManager.Load("Prefab/Main/Equipment/EquipmentItems");
        // Starts hidden; RefreshProperty can show it again through SetBuyUpgrade(4).
        SuperCarTip.gameObject.SetActive(false);

        // Uses whatever tab SetSelectedType stored before Start.
        SelectItem(this.SelectType);

        // The icon, description and price switch to the gift-bag item either way, but the
        // selection mark moves to it only when it is already bought.
        if (GiftBagChangeSelectId != 0) {
            bool IschangeSelected = UserInfos.GetInstance().buyedProp(GiftBagChangeSelectId);//如果当前装备已经购买，也需要选中
            this.ShowItemId(GiftBagChangeSelectId, SelectType, IschangeSelected);
        }

    }

    // Update is called once per frame
    void Update() {

        // Checked each frame: once the effect's animation has stopped, its object is deactivated
        // so it does not stay on screen.
        if (UpgradeEffect.gameObject.activeSelf && UpgradeEffect.isPlaying == false) {
            UpgradeEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only stores the value; nothing is redrawn until Start or the next SelectItem.
    /// </summary>
    public void SetSelectedType(int Type) {
        this.SelectType = Type;
    }

    public void SetGiftBagSelectdId(int GiftBagSelectedId) {
        GiftBagChangeSelectId = GiftBagSelectedId;
    }
    /* 标签选择 */
    public void SelectItem(int tab) {
        SelectType = tab;
       
        if (SelectType == 1) {
            role.value = true;
            car.value = false;
        }
        else if (SelectType == 2) {
            role.value = false;
            car.value = true;
        }
      
        iconUiAtlas = ShowEquipmentAtlas(SelectType);

        // Clears the role grid whatever the tab; OrderBuyedEquipment clears the grid of the chosen
        // type again before refilling it.
        GameUtils.ClearUIGrideList(RoleGrid, RoleGrid.GetComponent<UIGrid>());
        UpdateEquipment();
    }

    public delegate void UpdateProperty();
    public UpdateProperty updateProperty;

    public delegate void UpToGiftBagShow();
    public UpToGiftBagShow upToGiftBagShow;
    /// <summary>
    /// 销毁按钮，同时刷新
    /// </summary>
    public void DestorySelfByProperty() {
        if (updateProperty != null) {
            updateProperty();
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 刷新描述
    /// </summary>
    void RefreshDescribe(int type) {
        PlayerName.text = NewPropParseXML.GetPropById(SelectID).propName;

        Prop prop = NewPropParseXML.GetPropById(SelectID);
        switch (SelectType) {
            case 1:
                RoleSkill0.text = prop.description;                              
                break;
            case 2:
                // All three labels are hidden first so text from a previously shown car with more
                // parts does not remain.
                CarSkill0.gameObject.SetActive(false);
                CarSkill1.gameObject.SetActive(false);
                CarSkill2.gameObject.SetActive(false);

                string[] propDescribe = prop.description.Split('|');

                for (int i = 0; i < propDescribe.Length; i++) {
                    if (i == 0) {
                        CarSkill0.gameObject.SetActive(true);
                        CarSkill0.text = propDescribe[0];
                    } else if (i == 1) {
                        CarSkill1.gameObject.SetActive(true);
                        CarSkill1.text = propDescribe[1];
                    } else if (i == 2) {
                        CarSkill2.gameObject.SetActive(true);
                        CarSkill2.text = propDescribe[2];
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 展示升级属性，购买状态
    /// </summary>
    public void RefreshProperty(int PropId) {
        this.SelectGrade = 1;
        if (!UserInfos.GetInstance().buyedProp(PropId))//当前装备未购买
        {
            this.SelectGrade = 1;
            // The buy price label is still filled for this id even though its buy panel stays
            // hidden.
            if (PropId == 20007) {
                SetBuyUpgrade(4);
            } else {
                SetBuyUpgrade(1);
            }
            SetPropBuyPriceLabel(PropId);//设置装备价格
        } else {
            // If no player entry matches PropId, SelectGrade keeps the 1 set above.
            for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++) {
                PlayerPropVO propVo = UserInfos.GetInstance().tempPlayerPropVO[i];
                if (PropId == propVo.propId) {
                    this.SelectGrade = propVo.grade;
                    break;
                }
            }

            //获取当前装备总共等级  and Grade
            int RoleMaxGrade = 0;
            if (SelectType == 1) {
                RoleMaxGrade = RoleGrowUpParseXML.GetRoleGrowCountById(PropId);

            } else if (SelectType == 2) {
                RoleMaxGrade = CarGrowUpParseXML.GetCarGrowCountById(PropId);
            }

            // Exact match only: with 10 grades, owning grade 10 gives the full-grade panel, and
            // grade 9 gives the upgrade panel priced from the grade-9 entry.
            if (RoleMaxGrade == this.SelectGrade) {//已满级
                SetBuyUpgrade(3);
            } else {
                SetBuyUpgrade(2);
                SetPropUpgradePriceLabel(PropId, this.SelectGrade);
            }
        }

        // Unbought items show their grade-1 stats.
        if (SelectType == 1) {
            this.ShowDriverProperty(PropId, this.SelectGrade);
        } else if (SelectType == 2) {
            this.ShowCarProperty(PropId, this.SelectGrade);
        }

    }
    /// <summary>
    /// 属性展示
    /// </summary>
    /// <param name="propId">装备ID</param>
    /// <param name="grade">装备程度</param>
    void ShowDriverProperty(int propId, byte grade) {
        if (grade == 1) {
            GuidePayManage.GetInstance().isUpgradeRole = false;
        } else {
            GuidePayManage.GetInstance().isUpgradeRole = true;
        }
        RoleGrowUpEntity entity = RoleGrowUpParseXML.GetRoleGrowUpEntityById(propId, grade);
        // Held as float so grade / RoleGradeCount divides in floating point; with both as
        // integers, 3 / 10 would give 0 and every slider would read empty until the top grade.
        float RoleGradeCount = RoleGrowUpParseXML.GetRoleGrowCountById(propId);
        float rat = grade / RoleGradeCount;

     
        RoleGrade.text = entity.grade.ToString();
        RoleGrowUp.text = entity.upVal.ToString();
        RoleFlyCarTime.text = entity.flyCarTime.ToString() + "秒";//飞机时间
        RoleMagneTime.text = entity.magnetTime.ToString() + "秒"; //磁铁时间
        RoleGiantTime.text = entity.godTime.ToString() + "秒"; //金刚时间
        // The suffix is the first entry of UserInfos.symbol.
        RoleFlyStarRate.text = entity.flyStarRate.ToString() + UserInfos.GetInstance().symbol[0]; //得星概率

        RMagne.value = rat;
        RFlyStar.value = rat;
        RGiant.value = rat;
        RFlyCar.value = rat;
    }

    /// <summary>
    /// 车辆属性展示
    /// </summary>
    /// <param name="propId">装备ID</param>
    /// <param name="grade">装备程度</param>
    void ShowCarProperty(int propId, byte grade) {
        if (grade == 1) {
            GuidePayManage.GetInstance().isUpgradeCar = false;
        } else {
            GuidePayManage.GetInstance().isUpgradeCar = true;
        }
        CarGrowUpEntity entity = CarGrowUpParseXML.GetCarGrowUpEntityById(propId, grade);

        //获得当前车辆最高等级
        float RoleGradeCount = CarGrowUpParseXML.GetCarGrowCountById(propId);
        float rat = grade / RoleGradeCount;

        CarGrade.text = entity.grade.ToString();
        CarGrowUp.text = entity.upVal.ToString();
        CarScoreAdd.text = entity.addScore.ToString() + UserInfos.GetInstance().symbol[0]; ; //玉米加成
        CarCornAdd.text = entity.addCorn.ToString() + UserInfos.GetInstance().symbol[0]; //星星数加成


        CScore.value = rat;
        CCorn.value = rat;

    }

    /// <summary>
    /// 设置产品购买价格
    /// </summary>
    /// <param name="propId"></param>
    void SetPropBuyPriceLabel(int propId) {
        Prop prop = NewPropParseXML.GetPropById(propId);
        BuyCost.text = prop.price.ToString();
        int currency = int.Parse(prop.currency);
        if (currency != 0) {
            Prop currencyType = NewPropParseXML.GetPropById(currency);
            BuyCostIcon.spriteName = currencyType.icon;
        }
    }

    /// <summary>
    /// The grade passed in is the owned grade, so the cost and currency icon come from that grade's
    /// grow-up entry rather than the next one.
    /// </summary>
    void SetPropUpgradePriceLabel(int propId, byte grade) {
        byte DisplayGrade = grade;

        if (SelectType == 1)//驾驶员装备UpgradeEquipAmi
        {
            RoleGrowUpEntity entity = RoleGrowUpParseXML.GetRoleGrowUpEntityById(propId, DisplayGrade);
            UpgradeCost.text = entity.costNum.ToString();
            Prop currencyType = NewPropParseXML.GetPropById((int)entity.currency);
            UpgradeCostIcon.spriteName = currencyType.icon;
        }
        else if (SelectType == 2) //车辆装备
        {
            CarGrowUpEntity entity = CarGrowUpParseXML.GetCarGrowUpEntityById(propId, DisplayGrade);
            UpgradeCost.text = entity.costNum.ToString();
            Prop currencyType = NewPropParseXML.GetPropById((int)entity.currency);
            UpgradeCostIcon.spriteName = currencyType.icon;
        }
    }

    /// <summary>
    /// 更新属性信息
    /// </summary>
    public void UpdateEquipment() {
        switch (SelectType) {
            case 1:
                ShowEquipmentsDetails(UserInfos.GetInstance().driverNowPropId, 1);
                UpdataEquipmentSelected(SelectID, true, 1);
                break;
            case 2:
                ShowEquipmentsDetails(UserInfos.GetInstance().carNowPropId, 2);
                UpdataEquipmentSelected(SelectID, true, 2);
                break;
            case 3://暂时用不到
                break;
            case 4://暂时用不到
                break;
        }

        ShowCurrentIcon();

        RefreshDescribe(SelectType);

        RefreshProperty(this.SelectID);
    }
   
    /// <param name="type">1:车手，2：车辆，3：轮子</param>
    private void ShowEquipmentsDetails(int nowPropId, int type) {
        UserInfos.GetInstance().propNowId = nowPropId;

        OrderBuyedEquipment(type, true);
    }
    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="type">当前类型</param>
    public void OrderBuyedEquipment(int type, bool isChangeSelectId) {
        if (type == 1) {
            RoleScrolllView.gameObject.SetActive(true);
            CarScrolllView.gameObject.SetActive(false);
            GameUtils.ClearUIGrideList(RoleGrid, RoleGrid.GetComponent<UIGrid>());
        } else if (type == 2) {
            RoleScrolllView.gameObject.SetActive(false);
            CarScrolllView.gameObject.SetActive(true);
            GameUtils.ClearUIGrideList(CarGrid, CarGrid.GetComponent<UIGrid>());

        }
        ui = ShowEquipmentAtlas(type);
        List<Prop> propList = NewPropParseXML.propTypeDict[type];

        List<Prop> buyed = new List<Prop>();
        List<int> BuyedPropOrder = new List<int>();

        List<int> order = new List<int>();

        //已购买的装备排序

        switch (type) {
            case 1:
                // The cached bought list is reused unless it is empty, in which case it is fetched
                // again.
                if (UserInfos.GetInstance().buyedDriverEquipment.Count == 0) //如果当前为空需要重新获取
                {
                    buyed = UserInfos.GetInstance().GetBuyedDriver();
                } else {
                    buyed = UserInfos.GetInstance().buyedDriverEquipment;
                }

                break;
            case 2:
                if (UserInfos.GetInstance().buyedCarEquipment.Count == 0) //如果当前为空需要重新获取
                {
                    buyed = UserInfos.GetInstance().GetBuyedCar();

                } else {
                    buyed = UserInfos.GetInstance().buyedCarEquipment;
                }

                break;
            case 3:
                if (UserInfos.GetInstance().buyedWheelEquipment.Count == 0) //如果当前为空需要重新获取
                {
                    buyed = UserInfos.GetInstance().GetBuyedWheel();
                } else {
                    buyed = UserInfos.GetInstance().buyedWheelEquipment;
                }
                break;
        }

        UserInfos.GetInstance().OrderBuyedPropEquip(buyed);

        //已购买的装备排序
        for (int i = 0; i < buyed.Count; i++) {

            BuyedPropOrder.Add(buyed[i].propId);
            order.Add(buyed[i].propId);
        }


        // Re-sorting by grade runs only with two or more bought items; one or none keeps the order
        // from OrderBuyedPropEquip.
        if (BuyedPropOrder.Count > 1) {
            // The structs live in an array, so the indexed writes below change each element in
            // place.
            BuyEquipmenGrade[] buyGrade = new BuyEquipmenGrade[BuyedPropOrder.Count];
            for (int i = 0; i < BuyedPropOrder.Count; i++) {
                for (int j = 0; j < (UserInfos.GetInstance().tempPlayerPropVO).Count; j++) {
                    PlayerPropVO _tempVo = UserInfos.GetInstance().tempPlayerPropVO[j];
                    if (_tempVo.propId == BuyedPropOrder[i]) {
                        buyGrade[i].grade = _tempVo.grade;
                        buyGrade[i].id = BuyedPropOrder[i];
                    }
                }

            }
            // Bubble sort from high to low grade that swaps the grade and id together. Only a
            // strictly lower grade moves down, so items with equal grades keep the order they came
            // in.
            for (int i = 0; i < buyGrade.Length; i++) {
                for (int m = 0; m < buyGrade.Length - i - 1; m++) {
                    if (buyGrade[m].grade < buyGrade[m + 1].grade) {
                        byte temGrade = buyGrade[m].grade;
                        buyGrade[m].grade = buyGrade[m + 1].grade;
                        buyGrade[m + 1].grade = temGrade;

                        int temId = buyGrade[m].id;
                        buyGrade[m].id = buyGrade[m + 1].id;
                        buyGrade[m + 1].id = temId;
                    }
                }
            }
            // Both id lists are rebuilt from the sorted array, so the bought ids lead the final
            // order.
            BuyedPropOrder.Clear();
            order.Clear();

            for (int i = 0; i < buyGrade.Length; i++) {
                BuyedPropOrder.Add(buyGrade[i].id);
                order.Add(buyGrade[i].id);
            }

        }


        // Unbought items follow in config order; any id already among the bought ones is skipped
        // so no item appears twice.
        for (int i = 0; i < propList.Count; i++) {
            //跳过已购买装备
            if (BuyedPropOrder.IndexOf(propList[i].propId) >= 0) {
                continue;

            }
            order.Add(propList[i].propId);
        }

        List<Prop> forShowPropList = new List<Prop>();

        for (int i = 0; i < order.Count; i++) {
            forShowPropList.Add(NewPropParseXML.GetPropById(order[i]));
        }
        //展示
        foreach (Prop pp in forShowPropList) {
            this.SetItemInfo(pp, type);

            //设置装备购买状态
            this.UpdatePropBuyStatus(!UserInfos.GetInstance().buyedProp(temp.itemId), temp.itemId, type);

            // Clicks on an item are routed to the private ShowItemId through this delegate.
            temp.tempItemId = this.ShowItemId;

        }
        if (isChangeSelectId) {
            SelectID = UserInfos.GetInstance().propNowId;
        }
        // The equipped item is marked by enabling its selected sprite, separately from the
        // selection state set by UpdataEquipmentSelected.
        SetEquipmentedHighLight(UserInfos.GetInstance().propNowId, type);
    }

    /// <param name="type">1: 车手 2：车辆 3：轮胎</param>
    /// <returns></returns>
    private UIAtlas ShowEquipmentAtlas(int type) {
        UIAtlas uiAtlas = null;

        switch (type) {
            case 1:
                uiAtlas = Resources.Load("GameProp/Driver/DriverAtlas", typeof(UIAtlas)) as UIAtlas;
                break;
            case 2:
                uiAtlas = Resources.Load("GameProp/Car/CarAtlas", typeof(UIAtlas)) as UIAtlas;
                break;
            case 3://当前暂不显示，所有不用加载
                break;
            case 4://当前暂不显示，所有不用加载
                break;
        }

        return uiAtlas;
    }


    /// <summary>
    ///  设置ITEM装备信息
    /// </summary>
    private void SetItemInfo(Prop pp, int type) {
        if (type == 1) {
            GameObject tempob = NGUITools.AddChild(RoleGrid, ob);
            temp = tempob.GetComponent<ClickEquipmentItem>();

            temp.propName.atlas = this.ui;
            temp.SetValue(pp, type);
            this.RoleGrid.GetComponent<UIGrid>().Reposition();
        } else if (type == 2) {
            GameObject tempob = NGUITools.AddChild(CarGrid, ob);
            temp = tempob.GetComponent<ClickEquipmentItem>();

            temp.propName.atlas = this.ui;
            temp.SetValue(pp, type);
            this.CarGrid.GetComponent<UIGrid>().Reposition();
        }
    }
    /// <summary>
    /// The values match the integer cases of SetBuyUpgrade, which takes an int rather than this
    /// enum.
    /// </summary>
    public enum Upgrade_Type : int {
        UPGRADE_TYPE_BUY = 1,
        UPGRADE_TYPE_UPGRADE = 2,
        UPGRADE_TYPE_FULLGRADE = 3,//满级
        UPGRADE_TYPE_CAR_TIP = 4,//超跑提示
    }
    /// <summary>
    /// 购买和升级状态
    /// </summary>
    /// <param name="type"></param>
    public void SetBuyUpgrade(int type) {
        switch (type) {
            case 1:
                BuyShow.gameObject.SetActive(true);
                UpgradeShow.gameObject.SetActive(false);
                FullGradeShow.gameObject.SetActive(false);
                SuperCarTip.gameObject.SetActive(false);
                break;
            case 2:
                BuyShow.gameObject.SetActive(false);
                UpgradeShow.gameObject.SetActive(true);
                FullGradeShow.gameObject.SetActive(false);
                SuperCarTip.gameObject.SetActive(false);
                break;
            case 3:
                BuyShow.gameObject.SetActive(false);
                UpgradeShow.gameObject.SetActive(false);
                FullGradeShow.gameObject.SetActive(true);
                SuperCarTip.gameObject.SetActive(false);
                break;
            case 4:
                BuyShow.gameObject.SetActive(false);
                UpgradeShow.gameObject.SetActive(false);
                FullGradeShow.gameObject.SetActive(false);
                SuperCarTip.gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Scans every child of the grid for the type and passes the status to each item whose id
    /// matches; types other than 1 and 2 do nothing.
    /// </summary>
    public void UpdatePropBuyStatus(bool status, int propId, int type) {
        if (type == 1) {
            int c = RoleGrid.transform.childCount;
            for (int i = 0; i < c; i++) {
                Transform t = RoleGrid.transform.GetChild(i);
                ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                if (temp.itemId == propId) {
                    temp.SetBuyStatus(status);
                }
            }
        } else if (type == 2) {
            int c = CarGrid.transform.childCount;
            for (int i = 0; i < c; i++) {
                Transform t = CarGrid.transform.GetChild(i);
                ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                if (temp.itemId == propId) {
                    temp.SetBuyStatus(status);
                }
            }
        }
    }
    //传出道具id，供按钮调用
    private void ShowItemId(int propId, int type, bool IschangeSelected) {
        SelectID = propId;
        ShowCurrentIcon();
        RefreshDescribe(type);
        RefreshProperty(SelectID);

        UpdataEquipmentSelected(propId, IschangeSelected, type);
    }

    /// <summary>
    /// 刷新选填按钮的状态
    /// </summary>
    /// <param name="PropId">正在刷新道具的id</param>
    public void UpdataEquipmentSelected(int PropId, bool IschangeSelected, int type) {
        if (IschangeSelected == true) {
            if (type == 1) {
                int c = RoleGrid.transform.childCount;
                for (int i = 0; i < c; i++) {
                    Transform t = RoleGrid.transform.GetChild(i);
                    ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                    if (temp.itemId == PropId) {
                        temp.SetSelectedStatus(true);
                    } else {
                        temp.SetSelectedStatus(false);
                    }
                }
            } else if (type == 2) {

                int c = CarGrid.transform.childCount;
                for (int i = 0; i < c; i++) {
                    Transform t = CarGrid.transform.GetChild(i);
                    ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                    if (temp.itemId == PropId) {
                        temp.SetSelectedStatus(true);
                    } else {
                        temp.SetSelectedStatus(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 标记已装备高亮
    /// </summary>
    /// <param name="equipmentId"></param>
    /// <param name="type">装备类型</param>
    public void SetEquipmentedHighLight(int equipmentId, int type) {
        if (type == 1) {
            int c = RoleGrid.transform.childCount;
            for (int i = 0; i < c; i++) {
                Transform t = RoleGrid.transform.GetChild(i);
                ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                if (temp.itemId == equipmentId) {
                    temp.selected.enabled = true;
                }
            }
        } else if (type == 2) {
            int c = CarGrid.transform.childCount;
            for (int i = 0; i < c; i++) {
                Transform t = CarGrid.transform.GetChild(i);
                ClickEquipmentItem temp = t.GetComponent<ClickEquipmentItem>();

                if (temp.itemId == equipmentId) {
                    temp.selected.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// 更新剩余数量
    /// </summary>
    /// <param name="propId"></param>
    public void UpdatePropBuyNum(int propId, int count) {
    }


    /// <summary>
    /// 显示当前图标
    /// </summary>
    private void ShowCurrentIcon() {
        Prop pp = NewPropParseXML.GetPropById(SelectID);
        ShowIcon.atlas = iconUiAtlas;

        ShowIcon.spriteName = pp.icon;
    }

    /// <summary>
    /// Pairs a grade with its prop id so the bubble sort in OrderBuyedEquipment can swap both
    /// together.
    /// </summary>
    struct BuyEquipmenGrade {
        public byte grade;
        public int id;
    }

    /// <summary>
    /// Removes the mediator that Start registered, under the same name.
    /// </summary>
    void OnDestroy() {
        ApplicationFacade.GetInstance().RemoveMediator(UpgradeMediator.NAME);
    }
}
