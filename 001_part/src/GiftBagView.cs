/*
 * A gift bag window that shows one of several gift bag panels and the rewards of the first top-up
 * bag, spawning child popups for reward, pet promotion and sharing. Awake calls Init, which pulls
 * every widget by fixed index from the GetCommponent on the same object, so those references exist
 * before Start registers a GiftBagMediator built around this view. OnDestroy removes the mediator
 * under the same NAME, so its registration lasts as long as this GameObject. SelectedType decides
 * the visible panel through SelectedGiftBagType. The first top-up data comes from
 * FirstTopUpGiftBagParseXML's dictionary, which both LoadFistTopupBag and ShowFirstTopUpReward
 * walk in enumeration order, with an entry's position rather than its key choosing its slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GiftBagView : MonoBehaviour {
    /**
     * 第一次充值礼包的花费
     * */
    public enum First_GiftBag_Price
    { 
        FIRST_GIFTBAG_RMB = 5                                //RMB
    }
  
    /*GetReward Mode = 0(After(Timeout) Or Before Uinche to Get Random Reward) Mode = 1(get  reward) Mode = 2(got reward)*/
    public enum GiftBag_GetReward_Mode 
    {
        GIFTBAG_MODE_UNCLAIMED = 0,
        GIFTBAG_MODE_GET = 1,
        GIFTBAG_MODE_GOT =2
    }

    //礼包ID
    public enum GiftBag_Goods_Id
    {
        GIFTBAG_GOODS_SUPERCAR = 801,
        GIFTBAG_GOODS_WIN = 802,
        GIFTBAG_GOODS_PET = 803
    }
    /*如果ICON信息过多，滚动条显示*/
    public enum Title_Count
    {
        TITLE_COUNT_FOUR = 4,
        TITLE_COUNT_FIVE = 5
    }
    //GreatGiftView是否是从其它界面跳转过来的 其它界面弹出无钻石提示是 GreatGiftView要返回那个界面
    public bool IsOtherUIBuyGreatGift = false;

    public UIButton closeBtn;

    public GameObject GiftBagTitleGrid;

    /*-------------------- FIRST GIFT BAG ---------------------*/
    /*----- FIRST GIFT BAG SHOW -----*/
    public UITexture FirstGift1Icon;
    public UILabel FirstGift1Name;
    public UILabel FirstGift1Skill;
    public UILabel FirstGift1ScoreValue;
    public UILabel FirstGift1GoldValue;

    public UISprite FirstGift2Icon;
    public UILabel FirstGift2Name;
    public UILabel FirstGift2Skill;
    public UILabel FirstGift2CountValue;

    public UISprite FirstGift3Icon;
    public UILabel FirstGift3Name;
    public UILabel FirstGift3Skill;
    public UILabel FirstGift3CountValue;

    public UISprite FirstGift4Icon;
    public UILabel FirstGift4Name;
    public UILabel FirstGift4Skill;
    public UILabel FirstGift4CountValue;

    public UISprite FirstGift5Icon;
    public UILabel FirstGift5Name;
    public UILabel FirstGift5Skill;
    public UILabel FirstGift5CountValue;

    public UIButton FirstBuyBtn;

    /*----- FIRST GIFT BAG SHOW -----*/

    /*-------------------- FIRST GIFT BAG ---------------------*/
    public GameObject FirstTopupGiftBag;
    public GameObject TopupGiftBag;
    public GameObject UpgradeGiftBag;
    public GameObject GameGiftBag;

    public GameObject TopupGrid;
    public GameObject UpgradeGrid;
    public GameObject GameGrid;
    public GameObject FirstTopUpRewardShow;
    public UIButton FirstTopUpConfirmBtn;
    public UIButton FirstTopUpShareBtn;
    public UITexture FirstGift1LeftWheel;
    public UITexture FirstGift1RightWheel;
    public GameObject GreatGiftBag;
    public GameObject GreatGrid;
    public GameObject FirstTopUpRewardBackground;         //First Topup随机奖励的承载父物体

    [HideInInspector]
    public int GreatGiftRewardId = 0;
    [HideInInspector]
    public int SelectedType = 0;

    [HideInInspector]
    public GameObject obGiftRewardItem;
    [HideInInspector]
    public GameObject obGreatGiftItem;
    /// <summary>
    /// Prefab cloned once per first top-up entry in ShowFirstTopUpReward; being hidden from the
    /// Inspector, it has to be assigned from code before that call.
    /// </summary>
    [HideInInspector]
    public GameObject obGetRewardItem;

    /// <summary>
    /// Created at construction so it is never null when first read.
    /// </summary>
    public BuyDiamond GoodsInfo = new BuyDiamond();

    //数据分割
    private char[] subLineSplit = { '_', '"', '"' };

    //设置物品位置
    private Vector3[] ItemPosition = new Vector3[5];

    //关闭界面回调---用于第一次充值的特殊处理
    public delegate void GiftBagShowPrompt(bool IsReset);
    /// <summary>
    /// Invoked by DestorySelfByPrompt with its IsReset argument just before the window is
    /// destroyed; DestorySelf skips it.
    /// </summary>
    public GiftBagShowPrompt giftBagShowPrompt = null;

    public delegate void ToCompleteHandler(int GiftBagType, int UpgradeType, int UpgradeId);
    public ToCompleteHandler toCompleteHandler = null;

    /**
     * Awake
     **/
    void Awake() {
        // Init runs here rather than in Start so the widget fields are filled before Start hands
        // this view to the mediator.
        Init();
    }

    /**
     * Init UI
     **/
    private void Init() {
        // Every index from 0 to 38 must match the element order set on the GetCommponent;
        // component entries go through GetDefaultGB<T>, plain objects are read straight from
        // defaultGameObject, and any Inspector values in these public fields are overwritten.
        GetCommponent getComm = this.gameObject.GetComponent<GetCommponent>();
        closeBtn = getComm.GetDefaultGB<UIButton>(0);
        GiftBagTitleGrid = getComm.defaultGameObject[1];

        FirstGift1Icon = getComm.GetDefaultGB<UITexture>(2);
        FirstGift1Name = getComm.GetDefaultGB<UILabel>(3);
        FirstGift1Skill = getComm.GetDefaultGB<UILabel>(4);
        FirstGift1ScoreValue = getComm.GetDefaultGB<UILabel>(5);
        FirstGift1GoldValue = getComm.GetDefaultGB<UILabel>(6);

        FirstGift2Icon = getComm.GetDefaultGB<UISprite>(7);
        FirstGift2Name = getComm.GetDefaultGB<UILabel>(8);
        FirstGift2Skill = getComm.GetDefaultGB<UILabel>(9);
        FirstGift2CountValue = getComm.GetDefaultGB<UILabel>(10);

        FirstGift3Icon = getComm.GetDefaultGB<UISprite>(11);
        FirstGift3Name = getComm.GetDefaultGB<UILabel>(12);
        FirstGift3Skill = getComm.GetDefaultGB<UILabel>(13);
        FirstGift3CountValue = getComm.GetDefaultGB<UILabel>(14);

        FirstGift4Icon = getComm.GetDefaultGB<UISprite>(15);
        FirstGift4Name = getComm.GetDefaultGB<UILabel>(16);
        FirstGift4Skill = getComm.GetDefaultGB<UILabel>(17);
        FirstGift4CountValue = getComm.GetDefaultGB<UILabel>(18);

        FirstGift5Icon = getComm.GetDefaultGB<UISprite>(19);
        FirstGift5Name = getComm.GetDefaultGB<UILabel>(20);
        FirstGift5Skill = getComm.GetDefaultGB<UILabel>(21);
        FirstGift5CountValue = getComm.GetDefaultGB<UILabel>(22);

        FirstBuyBtn = getComm.GetDefaultGB<UIButton>(23);

        FirstTopupGiftBag = getComm.defaultGameObject[24];
        TopupGiftBag = getComm.defaultGameObject[25];
        UpgradeGiftBag = getComm.defaultGameObject[26];
        GameGiftBag = getComm.defaultGameObject[27];

        TopupGrid = getComm.defaultGameObject[28];
        UpgradeGrid = getComm.defaultGameObject[29];
        GameGrid = getComm.defaultGameObject[30];
        FirstTopUpRewardShow = getComm.defaultGameObject[31];
        FirstTopUpConfirmBtn = getComm.GetDefaultGB<UIButton>(32);
        FirstTopUpShareBtn = getComm.GetDefaultGB<UIButton>(33);
        FirstGift1LeftWheel = getComm.GetDefaultGB<UITexture>(34);
        FirstGift1RightWheel = getComm.GetDefaultGB<UITexture>(35);
        GreatGiftBag = getComm.defaultGameObject[36];
        GreatGrid = getComm.defaultGameObject[37];
        FirstTopUpRewardBackground = getComm.defaultGameObject[38];
    }

    // Use this for initialization
    void Start () {
        // The mediator is given this view; removal in OnDestroy uses the same NAME key.
        ApplicationFacade.GetInstance().RegisterMediator(new GiftBagMediator(GiftBagMediator.NAME, this));
        GreatGiftRewardId = 0;
	}

    public void SetOtherUIBuyGreatGift(bool IsBuyGreatGift)
    {
        IsOtherUIBuyGreatGift = IsBuyGreatGift; 
    }

    /*Destroy UI*/
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(GiftBagMediator.NAME);
    }

    /*Destory  UI OR Destory Prompt When have noMoney Open*/
    public void DestorySelfByPrompt(bool IsReset)
    {
        // Unity's Destroy takes effect at the end of the frame, so the callback still runs against
        // a live window.
        if (giftBagShowPrompt != null)
        {
            //先调用方法 再销毁自身
            giftBagShowPrompt(IsReset);
        }

        Destroy(gameObject);
    }

    /*Destory  UI OR Destory Prompt When have noMoney Open*/
    public void DestorySelf()
    {
        Destroy(gameObject);
    }

    //Load Fist Topup Gift Bag
    /**
     * 加载首充礼包
     */
    public void LoadFistTopupBag()
    {       
        // Keys are copied into a list so entries can be reached by position; index is that
        // position, and it is what LoadFirstItem uses to pick a slot.
        List<int> keys = new List<int>(FirstTopUpGiftBagParseXML.firstTopUpGiftBagDict.Keys);

        for (int index = 0; index < keys.Count; index++)
        {
            FirstTopUpGiftBagEntity entity = FirstTopUpGiftBagParseXML.GetFirstTopUpGiftBagEntityById(keys[index]);
            // Types 1 and 2 both fill the first slot, so a later one overwrites an earlier one;
            // types 3 and 4 go to slots 2–5 by position; 5, 6 and unknown types show nothing.
            switch (entity.firstGiftRewardType)
            {
                case 1:
                    //显示车头/驱动轮
                    Prop FirstGift1Entity = NewPropParseXML.GetPropById(entity.firstGiftRewardTypeToId);
                    // Only the part before the first separator is used, under GameProp/Driver/.
                    string[] IconArr1 = FirstGift1Entity.icon.Split(subLineSplit);
                    FirstGift1Icon.mainTexture = Resources.Load<Texture>("GameProp/Driver/" + IconArr1[0]);
                    // The name is wrapped in the quote character from subLineSplit.
                    FirstGift1Name.text = subLineSplit[1] + FirstGift1Entity.propName + subLineSplit[2];
                    FirstGift1Skill.text = entity.firstGiftRewardDescribe;

                    break;
                case 2:
                    //显示车身
                    Prop FirstGift1CarEntity = NewPropParseXML.GetPropById(entity.firstGiftRewardTypeToId);
                    string[] IconArr11 = FirstGift1CarEntity.icon.Split(subLineSplit);                   
                    FirstGift1Icon.mainTexture = Resources.Load<Texture>("GameProp/Car/" + IconArr11[0]);
                    //显示车轮
                    string[] wheelIconArr11 = FirstGift1CarEntity.wheelIcon.Split(subLineSplit);
                    Texture tempIcon11 = Resources.Load<Texture>("GameProp/Wheel/" + wheelIconArr11[0]);
                    FirstGift1LeftWheel.mainTexture = tempIcon11;
                    FirstGift1RightWheel.mainTexture = tempIcon11;
                    // Both calls return the same pair for the same body icon name; an unknown name
                    // gives (0,0) for both wheels.
                    Vector2 leftWheelPosition = GetWheelIconPosition(IconArr11[0])[0];
                    Vector2 rightWheelPosition = GetWheelIconPosition(IconArr11[0])[1];
                    FirstGift1LeftWheel.transform.localPosition = new Vector3(leftWheelPosition.x, leftWheelPosition.y, 0f);
                    FirstGift1RightWheel.transform.localPosition = new Vector3(rightWheelPosition.x, rightWheelPosition.y, 0f);
                    FirstGift1Name.text = subLineSplit[1] + FirstGift1CarEntity.propName + subLineSplit[2];
                    FirstGift1Skill.text = entity.firstGiftRewardDescribe;

                    // The grow count is used as the level to fetch, so the score and gold shown
                    // come from the entry whose level equals that count; the byte cast keeps only
                    // the low eight bits, so a count of 256 would look up level 0.
                    int GiftbagCarGrowCount = CarGrowUpParseXML.GetCarGrowCountById(entity.firstGiftRewardTypeToId);
                    byte GiftbagCarGrowLevel = (byte)GiftbagCarGrowCount;    
                    CarGrowUpEntity GiftbagModify = CarGrowUpParseXML.GetCarGrowUpEntityById(entity.firstGiftRewardTypeToId, GiftbagCarGrowLevel);


                    // The number is placed between symbol[1] and symbol[0].
                    FirstGift1ScoreValue.text = UserInfos.GetInstance().symbol[1] + GiftbagModify.addScore.ToString() + UserInfos.GetInstance().symbol[0];
                    FirstGift1GoldValue.text = UserInfos.GetInstance().symbol[1] + GiftbagModify.addCorn.ToString() + UserInfos.GetInstance().symbol[0];
             
                    break;
                case 3:
                    //显示宠物信息
                    PetEntiy FirstPetEntity = PetParseXml.GetPetEntityById(entity.firstGiftRewardTypeToId);
                    // Position 0 has no case in LoadFirstItem, and positions above 4 have none
                    // either; a pet at either position is not shown.
                    LoadFirstItem(index, FirstPetEntity.PetIcon, FirstPetEntity.PetName, entity.firstGiftRewardDescribe, entity.firstGiftRewardNum);

                    break;
                case 4:
                    //显示道具信息
                    Prop FirstGift4Entity = NewPropParseXML.GetPropById(entity.firstGiftRewardTypeToId);     
                    LoadFirstItem(index, FirstGift4Entity.icon, FirstGift4Entity.propName, entity.firstGiftRewardDescribe, entity.firstGiftRewardNum);
             
                    break;
                case 5:
                    //头像框
                    break;

                case 6:
                    //显示金币信息
                    break;
                default:
                    break;
            }
        }
    }

    //Get Gift Bag Reward
    public void ShowGreatGiftBagReward(int RewardId)
    {
        // The id is kept on this view, and the GetReward popup is added as a child so it is
        // destroyed along with this window.
        this.GreatGiftRewardId = RewardId;
        GameObject go = NGUITools.AddChild(this.gameObject, ResManager.Load("Prefab/GetReward/GetReward") as GameObject);
        GetRewardView mGetRewardTopup = go.GetComponent<GetRewardView>();
        mGetRewardTopup.SetGreatGiftRewardShow(RewardId);

        // Lets the reward popup call back into ShowPetPromote with a pet id.
        mGetRewardTopup.petPromoteShow = ShowPetPromote;
    }

    //提升宠物被动技能
    public void ShowPetPromote(int PetId)
    {
        // The promote popup is only created when PetIsPromote reports true for the pet.
        if (UserInfos.GetInstance().PetIsPromote(PetId))
        {
            GameObject go = NGUITools.AddChild(this.gameObject, ResManager.Load("Prefab/Main/PetSystem/PetPromote") as GameObject);
            PetPromoteView mPetPromote = go.GetComponent<PetPromoteView>();                
            mPetPromote.UpdatePet(PetId);
        }
    }

    /// <summary>
    /// Returns the left and right wheel offsets for a car body icon name; for "Car4" the pair is
    /// (-56,-37) and (56,-37), and unlisted names leave both at Vector2.zero.
    /// </summary>
    public Vector2[] GetWheelIconPosition(string DriverIcon)
    {
        Vector2[] vc = new Vector2[2];

        switch (DriverIcon)
        {
            case "Car1":             
                vc[0] = new Vector2(-24f, -35f);
                vc[1] = new Vector2(37f, -35f);
                    break;
            case "Car2":
                vc[0] = new Vector2(-51f, -32f);
                vc[1] = new Vector2(39f, -32f);
                break;
            case "Car3":
                vc[0] = new Vector2(-23f, -41f);
                vc[1] = new Vector2(29f, -41f);
                break;
            case "Car4":
                vc[0] = new Vector2(-56f, -37f);
                vc[1] = new Vector2(56f, -37f);
                break;
            case "Car5":
                vc[0] = new Vector2(-37f, -35f);
                vc[1] = new Vector2(21f, -35f);
                break;
            case "Car6":
                vc[0] = new Vector2(-50f, -40f);
                vc[1] = new Vector2(43f, -40f);
                break;
            default:
                break;
        }

        return vc;
    }

    //Get SelectType Prompt Show  Prompt Type 0(FirstTopupGiftBag) Type 1(GreatGiftBag) Type 2(TopupGiftBag)  Type 3(UpgradeGiftBag) Type 4(GameGiftBag)
    public void SelectedGiftBagType()
    {
        // For values 0–4 exactly one panel ends up active and the other four inactive.
        switch (this.SelectedType)
        { 
            case 0:
                this.FirstTopupGiftBag.gameObject.SetActive(true);
                this.GreatGiftBag.gameObject.SetActive(false);
                this.TopupGiftBag.gameObject.SetActive(false);
                this.UpgradeGiftBag.gameObject.SetActive(false);
                this.GameGiftBag.gameObject.SetActive(false);
                break;
            case 1:
                this.FirstTopupGiftBag.gameObject.SetActive(false);
                this.GreatGiftBag.gameObject.SetActive(true);
                this.TopupGiftBag.gameObject.SetActive(false);
                this.UpgradeGiftBag.gameObject.SetActive(false);
                this.GameGiftBag.gameObject.SetActive(false);
                break;
            case 2:
                this.FirstTopupGiftBag.gameObject.SetActive(false);
                this.GreatGiftBag.gameObject.SetActive(false);
                this.TopupGiftBag.gameObject.SetActive(true);
                this.UpgradeGiftBag.gameObject.SetActive(false);
                this.GameGiftBag.gameObject.SetActive(false);
                break;
            case 3:
                this.FirstTopupGiftBag.gameObject.SetActive(false);
                this.GreatGiftBag.gameObject.SetActive(false);
                this.TopupGiftBag.gameObject.SetActive(false);
                this.UpgradeGiftBag.gameObject.SetActive(true);
                this.GameGiftBag.gameObject.SetActive(false);
                break;
            case 4:
                this.FirstTopupGiftBag.gameObject.SetActive(false);
                this.GreatGiftBag.gameObject.SetActive(false);
                this.TopupGiftBag.gameObject.SetActive(false);
                this.UpgradeGiftBag.gameObject.SetActive(false);
                this.GameGiftBag.gameObject.SetActive(true);
                break;
        }
    }

    /**
     * First Gift 数据填充
     * */
    private void LoadFirstItem(int id, string Icon, string Name, string Skill, int Num)
    {
        // Position 1 fills slot 2 up to position 4 filling slot 5. Icon is a sprite name used as
        // given, without the Split applied to the first slot.
        switch (id)
        { 
   
            case 1:
                FirstGift2Icon.spriteName = Icon;
                FirstGift2Name.text = Name;
                FirstGift2Skill.text = Skill;
                FirstGift2CountValue.text = Num.ToString();
                break;
            case 2:
                FirstGift3Icon.spriteName = Icon;
                FirstGift3Name.text = Name;
                FirstGift3Skill.text = Skill;
                FirstGift3CountValue.text = Num.ToString();
                break;
            case 3:
                FirstGift4Icon.spriteName = Icon;
                FirstGift4Name.text = Name;
                FirstGift4Skill.text = Skill;
                FirstGift4CountValue.text = Num.ToString();
                break;
            case 4:
                FirstGift5Icon.spriteName = Icon;
                FirstGift5Name.text = Name;
                FirstGift5Skill.text = Skill;
                FirstGift5CountValue.text = Num.ToString();
                break;
        }
    }

    /**
     * 首次充值奖励展示
     */
    public void ShowFirstTopUpReward()
    {
        //打开获取奖励音效
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_get_reward");

        // Plays the reward sound first, then turns on the reward overlay.
        FirstTopUpRewardShow.gameObject.SetActive(true);
        //如果移动平台
        if (CheckPlatform.IsMobilePlatform() || CheckPlatform.IsTelecomPlatform() || CheckPlatform.IsUnicomPlatform())
        {
            // On these three platforms the share button is hidden and confirm sits centred at x =
            // 0; elsewhere confirm moves to x = -100 to leave room for share.
            FirstTopUpShareBtn.gameObject.SetActive(false);
            FirstTopUpConfirmBtn.transform.localPosition = new Vector3(0f, -230f, 0F);
        }
        else
        { 
            FirstTopUpShareBtn.gameObject.SetActive(true);
            FirstTopUpConfirmBtn.transform.localPosition = new Vector3(-100f, -230f, 0f);
        }
        // Entries must number from 1 to 5: ItemPosition holds five slots, and any other count
        // leaves the positions from the last call in place.
        List<int> keys = new List<int>(FirstTopUpGiftBagParseXML.firstTopUpGiftBagDict.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            FirstTopUpGiftBagEntity mFirstTopUpGiftBagEntity = FirstTopUpGiftBagParseXML.GetFirstTopUpGiftBagEntityById(keys[i]);
            // Each entry gets a fresh clone of obGetRewardItem under the reward background;
            // nothing here removes clones from an earlier call.
            GameObject go = NGUITools.AddChild(FirstTopUpRewardBackground, obGetRewardItem);
            GetRewardItem mGetRewardItem = go.GetComponent<GetRewardItem>();
            mGetRewardItem.ResetPetCharacter();
            // Recomputed on every pass with the same count, so each pass gives the same layout.
            SetItemPosition(keys.Count);
            mGetRewardItem.transform.localPosition = ItemPosition[i];
            mGetRewardItem.ShowRewards(mFirstTopUpGiftBagEntity.firstGiftRewardType, mFirstTopUpGiftBagEntity.firstGiftRewardTypeToId, mFirstTopUpGiftBagEntity.firstGiftRewardNum, false);
            //如果是车头获得的道具，显示对应的车图片
            if (mFirstTopUpGiftBagEntity.firstGiftRewardType == 2)
            {
                // Car body rewards, type 2, get the extra car display after the normal reward
                // display.
                mGetRewardItem.ShowFirstTopUpRewardCar();
            }
        }
    }

    /*
    *Set Item Position  Count <1-5> Position Point(0,0) 
    */
    public void SetItemPosition(int Count)
    {
        // Lays out Count items in a row centred on x = 0 and parks unused slots at y = 2000. For
        // Count 3 the x values are -160, 0 and 160, and slots 3 and 4 are parked; for Count 1
        // every slot sits at the origin.
        switch (Count)
        { 
            case 1:         //超级车
                ItemPosition[0] = new Vector3(0f, 0f, 0f);
                ItemPosition[1] = new Vector3(0f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 0f, 0f);
                ItemPosition[3] = new Vector3(0f, 0f, 0f);
                ItemPosition[4] = new Vector3(0f, 0f, 0f);
                break;
            case 2:
                ItemPosition[0] = new Vector3(-100f, 0f, 0f);
                ItemPosition[1] = new Vector3(100f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 2000f, 0f);
                ItemPosition[3] = new Vector3(0f, 2000f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 3:
                ItemPosition[0] = new Vector3(-160f, 0f, 0f);
                ItemPosition[1] = new Vector3(0f, 0f, 0f);
                ItemPosition[2] = new Vector3(160f, 0f, 0f);
                ItemPosition[3] = new Vector3(0f, 2000f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 4:
                ItemPosition[0] = new Vector3(-260f, 0f, 0f);
                ItemPosition[1] = new Vector3(-100f, 0f, 0f);
                ItemPosition[2] = new Vector3(100f, 0f, 0f);
                ItemPosition[3] = new Vector3(260f, 0f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 5:
                ItemPosition[0] = new Vector3(-340f, 0f, 0f);
                ItemPosition[1] = new Vector3(-170f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 0f, 0f);
                ItemPosition[3] = new Vector3(170f, 0f, 0f);
                ItemPosition[4] = new Vector3(340f, 0f, 0f);
                break;
        }
    }

    //分享奖励
    public void ShowRewardShare()
    {
        // The share popup becomes a child of this window and is destroyed with it.
        NGUITools.AddChild(gameObject, ResManager.Load("Prefab/Main/RewardShare") as GameObject);
    }
}
