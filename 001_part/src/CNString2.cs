/*
 * Holds the pay screen's text constants and runs a purchase from button click to server-side
 * confirmation, along with three reward and gift item views. A pay button on PayUIView makes
 * PayUIViewMediator send a BuyDiamondRequest and note which button was pressed. When the server's
 * order response arrives, the mediator builds a JSON payload and hands it to the matching SDK
 * platform. The SDK result then either starts order validation or resets the UI. A validated order
 * goes out as a BuySuccussRequest through BuyDiamondSuccessCommand, and the screen closes itself.
 * UserInfos.isClickPayBtn and PayUIView.isClick are the shared flags that keep this sequence from
 * being run twice at once.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// Every member is a compile-time constant. Bracketed tags such as [b], a six-digit colour and [-]
/// are NGUI label markup, so the visible text excludes them. The X and Y letters in the condition
/// strings stay literal here, because this class substitutes nothing.
/// </summary>
public class CNString2
{
    //支付平台
    public const string Validate_PAY_URL = "http://pay.example:5555/douyer/api/corntrade/checkTrade";                   //支付验证接口 
    /// <summary>
    /// GetJsonData copies one of these callback URLs into the payload's notify_url, picking it by
    /// PayPlatformType.
    /// </summary>
    public const string WeChat_PAY_URL = "http://pay.example:5555/douyer/api/corntrade/weixin_callback";                //微信支付回调接口
    public const string ZhiFuBao_PAY_URL = "http://pay.example:5555/douyer/api/corntrade/alipay_cb";                   //支付宝回调接口
    public const string Message_PAY_URL = "http://pay.example:5555/douyer/api/corntrade/alipay_cb";                    //移动话费支付回调接口

    public const string GiftBg_GuidePay = "你知道吗？[F5DA41]首充礼包[-]可以让您跑的更远！不信去看看就知道了。";

    public const string UpgradeCar_GuidePay = "升级一下车体";
    public const string UpgradeRole_GuidePay = "升级一下角色";

    public const string Driver1 = "这是释放技能的按钮，但这个角色没有技能。";
    public const string DriverSkillDes = "进度攒满以后可以点击释放技能";
    public const string Driver2 = "[c24900]“点石成金”[-]";
    public const string Driver3 = "[c24900]“电磁吞噬”[-]";
    public const string Driver4 = "[c24900]“暴走萝莉”[-]";
    public const string Driver5 = "[c24900]“夜叉飞天”[-]";
    public const string Driver6 = "[c24900]“空间跳跃”[-]";

    //引导文本
    public const string Jump = "右边的跳跃按钮提示文字：点我就是跳跃功能，连续点击可以多段跳，要掌握好节奏哦。";
    public const string GroundEnemy = "可以踩我，但不能撞我";
    public const string FlyChicken = "可以踩我，但不能撞我";
    public const string Mouse = "碰到我就不能收集了";
    public const string LightClond = "别碰我，碰我即死";
    public const string LightBall = "别碰我，碰我即死";

    //购买道具
    public const string BUY_LIFE_ONE = "[b]是否花费";
    public const string BUY_LIFE_TWO = "原地复活？[-]";

    //道具描述
    public const string FlyProp = "我可以让你进入“飞车”状态";
    public const string MagnetProp = "我会自动进行全屏收集";
    public const string ProtectProp = "我是一层保护罩";
    public const string StoneToGoldProp = "我可以将普通玉米变成彩色玉米";
    public const string SuperProp = "我可以召唤太阳摧毁沿途敌物障碍";

    public const string Second = "秒";
    public const string Mile = "米";
    public const string RMB = "人民币";
    public const string Diamond = "钻石";
    public const string StartGameFlyDescribe = "开局飞车";

    public const string Describe_DeathFly = "死亡飞车";
    public const string Describe_SuperFly = "超级飞车";
    public const string Describe_FinialFly = "终极冲刺";

    public const string FIRST_TOPUP_GIFTBAG = "[b]首充大礼包[-]";
    public const string GREAT_GIFTBAG = "[b]钜惠大礼包[-]";
    public const string TOPUP_GIFTBAG = "[b]充值大礼包[-]";
    public const string UPGRADE_GIFTBAG = "[b]升级大礼包[-]";
    public const string GAME_GIFTBAG = "[b]游戏大礼包[-]";

    public const string ACHIEVEMENT_UNFINISHED = "未完成";
    public const string ACHIEVEMENT_RECEIVE = "已领取";

    public const string TOPUP_GIFTBAG_CONDITION = "[b]累计充值[bb0196]Y[-]钻石[-]";
    public const string UPGRADE_GIFTBAG_CONDITION = "[b]X升级到[bb0196]Y[-]级[-]";
    public const string GAME_GIFTBAG_CONDITION = "[b]奔跑距离[bb0196]Y[-]米[-]";

    public const string SIGNIN_MONTH_DAY = "第X天";

    public const string GIFTBAG_UPGRADE_ROLE = "角色总";
    public const string GIFTBAG_UPGRADE_CAT = "车体总";


    //大礼包名称
    public const string BUY_FIRST_GIFTBAG = "首充大礼包";
    public const string GREAT_SUPERCAR_GIFTBAG = "超级无敌大礼包";
    public const string GREAT_WIN_GIFTBAG = "飞车赢家大礼包";
    public const string GREAT_PET_GIFTBAG = "豪华宠物大礼包";

    public const string AnotherLife_PropDescribe = "生命接力";
    public const string DeathFly_PropDescribe = "死亡冲刺";

    public const string CornIsNotEnough = "[b]玉米不足，是否需要更多玉米？[-]";
    public const string DiamondIsNotEnough = "[b]钻石不足，是否需要更多钻石？[-]";

    public const string PayFailure = "充值失败!";
    public const string PaySuccess = "充值成功!";

    public const string ErrorTradeNumber = "获取订单号失败!";
    public const string PayJumping = "正在跳转...";
    public const string WaitingValidate = "等待验证...";

    public const string ShareWeChatFriendSuccess = "分享好友成功！";
    public const string ShareWeChatFriendFailure = "分享好友失败！";
    public const string ShareWeChatMomentsSuccess = "分享朋友圈成功！";
    public const string ShareWeChatMomentsFailure = "分享朋友圈失败！";

    public const string ChinaMobile = "yidong";
    public const string TeleCom = "dianxin";
    public const string UniCom = "liantong";
}

/// <summary>
/// Request sent after a payment is confirmed. The private mj and mk fields only back the shopId and
/// buyType properties.
/// </summary>
public class BuySuccussRequest : RequestVO
{
    private int mj;
    private byte mk;

    public BuySuccussRequest()
    {
    }

    public int shopId
    {
        get
        {
            return this.mj;
        }
        set
        {
            this.mj = value;
        }
    }

    public byte buyType
    {
        get
        {
            return this.mk;
        }
        set
        {
            this.mk = value;
        }
    }

    /// <summary>
    /// Sets the module/command pair 2/10 on the base RequestVO, which identifies this message kind.
    /// </summary>
    public override void SetMsgKey()
    {
        base.module = 2;
        base.cmd = 10;
    }
}
/// <summary>
/// Connects the success notification to the proxy. The notification body is cast with "as", so a
/// body of any other type reaches SendGetDiamond as null.
/// </summary>
public class BuyDiamondSuccessCommand : PureMVC.Patterns.SimpleCommand
{
	public BuyDiamondSuccessCommand()
	{
	}

	public static string Name = "BuyDiamondSuccessCommand";

	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
		BuyDiamondProxy buyDiamondProxy = base.Facade.RetrieveProxy(BuyDiamondProxy.NAME) as BuyDiamondProxy;
		BuySuccussRequest data = notification.Body as BuySuccussRequest;
		buyDiamondProxy.SendGetDiamond(data);
	}
}
/// <summary>
/// Plain data holder that pairs a big-gift id with an integer state, with no logic of its own.
/// </summary>
public class GreatGiftVO
{
    private int mBigGiftId;
    private int mState;

    public int greatGiftId { get { return mBigGiftId; } set { mBigGiftId = value; } }
    public int state { get { return mState; } set { mState = value; } }
}

/// <summary>
/// One entry in the big-gift list. It shows the gift's icon and cost and greys itself out once the
/// gift is bought.
/// </summary>
public class GreatGiftItem : MonoBehaviour
{
    public UITexture Icon;
    public UISprite Buy;
    public UILabel BuyCost;
    public UISprite BuyCostIcon;

    public int itemId;
    /// <summary>
    /// Init runs in Awake so the widget fields are filled before Start, or any caller of SetValue,
    /// uses them.
    /// </summary>
    void Awake()
    {
        Init();
    }

    void Init()
    {
        // The indices 0 to 3 must match the order in which the GetCommponent on the prefab lists
        // its children. A mismatch gives wrong or null widgets.
        GetCommponent commpont = GetComponent<GetCommponent>();
        Icon = commpont.GetDefaultGB<UITexture>(0);
        Buy = commpont.GetDefaultGB<UISprite>(1);
        BuyCost = commpont.GetDefaultGB<UILabel>(2);
        BuyCostIcon = commpont.GetDefaultGB<UISprite>(3);
    }

    void Start()
    {
        // The mediator name is a fixed string, so every item is registered and later removed under
        // the same key.
        ApplicationFacade.GetInstance().RegisterMediator(new GreatGiftItemMediator(GreatGiftItemMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(GreatGiftItemMediator.NAME);
    }

    /// <summary>
    /// Looks the gift up by id, loads its icon texture from Resources under GameProp/GreatGiftBag/
    /// plus the entity's icon name, shows the cost, and applies the bought state.
    /// </summary>
    public void SetValue(int id, int IsBuy)
    {
        itemId = id;
        GreatGiftbBagEntity greatGiftbagInfo = GreatGiftbBagParseXML.GetGreatGiftBagEntityById(id);
        Icon.mainTexture = Resources.Load<Texture>("GameProp/GreatGiftBag/" + greatGiftbagInfo.GreatGiftIcon);
        BuyCost.text = greatGiftbagInfo.GreatGiftCost.ToString();
        SetBuyed(IsBuy);
    }

    /// <summary>
    /// Only 0 counts as not bought and gets full white. Any other value, negative ones included,
    /// gets an equal grey of about 0.39 on each channel.
    /// </summary>
    public void SetBuyed(int IsBuy)
    {
        if (IsBuy == 0)
        {
            Buy.color = new Color(1, 1, 1);
            BuyCostIcon.color = new Color(1, 1, 1);
        }
        else
        {
            Buy.color = new Color(0.39215687f, 0.39215687f, 0.39215687f);
            BuyCostIcon.color = new Color(0.39215687f, 0.39215687f, 0.39215687f);
        }
    }
}
/// <summary>
/// Adds no handlers of its own, so its interest list holds only the keys already present in the
/// base class's HandlerFun.
/// </summary>
public class GreatGiftItemMediator : BaseMediator
{
    public GreatGiftItemMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
    }

    public GreatGiftItem GetGreatGiftItem()
    {
        return ViewComponent as GreatGiftItem;
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>(HandlerFun.Keys);
    }

    public static string NAME = "GreatGiftItemMediator";
}

/// <summary>
/// Pay dialog for one product. It holds the product data the mediator reads when it builds orders
/// and payloads.
/// </summary>
public class PayUIView : MonoBehaviour
{
    public UIButton closeBtn; //关闭按钮
    public UILabel diamondNum; //获取钻石数量
    public UILabel priceNum;//需要的钱数
    public UIButton messagePay;//话费支付
    public UIButton weChatPay;//微信支付
    public UIButton zhiFuBaoPay;//支付宝支付
    public string goodsDescribe;
    public int shopId;//购物ID
    public byte buyType;
    public PaySuccessQequest paySuccessQequest;
    public BuyDiamond diamongInfo;
    public delegate void PaySuccessQequest();

    /// <summary>
    /// Click gate. Start sets it, a pay click clears it, and it is set again on cancel, failure or
    /// successful validation.
    /// </summary>
    public bool isClick = false;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent commpont = GetComponent<GetCommponent>();
        closeBtn = commpont.GetDefaultGB<UIButton>(0);
        diamondNum = commpont.GetDefaultGB<UILabel>(1);
        priceNum = commpont.GetDefaultGB<UILabel>(2);
        messagePay = commpont.GetDefaultGB<UIButton>(3);
        weChatPay = commpont.GetDefaultGB<UIButton>(4);
        zhiFuBaoPay = commpont.GetDefaultGB<UIButton>(5);
    }

    /// <summary>
    /// buyType : 0购买钻石，1购买商品 2购买大礼包
    /// </summary>
    /// <param name="info"></param>
    /// <param name="goodsBuyType"></param>
    public void SetValue(BuyDiamond info, byte goodsBuyType)
    {
        diamongInfo = info;
        shopId = info.GoodsId;
        goodsDescribe = info.Description;
        buyType = goodsBuyType;
        priceNum.text = string.Format("{0}{1}", info.RMB.ToString(), CNString2.RMB);
        if (buyType == 0)//是否是购买钻石
        {
            diamondNum.text = string.Format("{0}{1}", info.Diamond.ToString(), CNString2.Diamond);
        }
        else
        {
            diamondNum.text = info.Description;
        }
    }

    /// <summary>
    /// The mediator's constructor reads the buttons at once, so it has to be created after Awake's
    /// Init has filled them.
    /// </summary>
    void Start()
    {
        isClick = true;
        ApplicationFacade.GetInstance().RegisterMediator(new PayUIViewMediator(PayUIViewMediator.NAME, this));
    }

    /// <summary>
    /// Destroying the view removes its mediator by name, so its notification handlers stop running
    /// with it.
    /// </summary>
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(PayUIViewMediator.NAME);
    }

    public void DestorySelf()
    {
        Destroy(gameObject);
    }
}

/// <summary>
/// Drives the pay dialog. It turns button clicks into order requests, sends server responses on to
/// the SDK, and handles the SDK result.
/// </summary>
public class PayUIViewMediator : BaseMediator
{
    /// <summary>
    /// The "=" replaces any click handler already on these buttons instead of adding to it.
    /// </summary>
    public PayUIViewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        UIEventListener.Get(GetPayUIView().closeBtn.gameObject).onClick = NoHandler;
        UIEventListener.Get(GetPayUIView().weChatPay.gameObject).onClick = WeiXinHandler;
        UIEventListener.Get(GetPayUIView().zhiFuBaoPay.gameObject).onClick = ZhiFuBaoHandler;
    }

    public PayUIView GetPayUIView()
    {
        return ViewComponent as PayUIView;
    }

    /// <summary>
    /// Registers the two handlers when the facade asks for interests, then returns their keys as
    /// the list.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(GetMainViewNotification.BuyDiamond, BuyDiamondResponseHandler);//购买钻石成功
        AddToHandlerFunList(GameNotification.DeletePayUI, DeletePayUIHandler);

        return new System.Collections.Generic.List<string>(HandlerFun.Keys);
    }

    public static string NAME = "PayUIViewMediator";

    /// <summary>
    /// Close button handler. It plays the menu click sound, then tears the dialog down.
    /// </summary>
    private void NoHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        DestroySelf();
    }

    /// <summary>
    /// The SDK components are cleared only if a payment was actually handed to the SDK. The flag is
    /// reset either way before the view is destroyed.
    /// </summary>
    private void DestroySelf()
    {
        if (UserInfos.GetInstance().isClickPayBtn)
        {
            InitClearPayPlatform();
        }
        UserInfos.GetInstance().isClickPayBtn = false;
        GetPayUIView().DestorySelf();
    }

    private void DeletePayUIHandler(object ob)
    {
        DestroySelf();
    }

    /// <summary>
    /// orderNo keeps the trade number between the order response and the later validation call.
    /// </summary>
    public string orderNo = null;
    /// <summary>
    /// These flags record which pay button was pressed, because the order response arrives later
    /// and carries no platform of its own.
    /// </summary>
    private bool isWeChat = false;
    private bool isZhiFuBao = false;
    private bool isMessage = false;

    /// <summary>
    /// On code 200 the trade number is stored and the flagged platform is paid. The flag is cleared
    /// first, so a repeated response does not start a second payment. Any other code only shows the
    /// order-number error.
    /// </summary>
    private void BuyDiamondResponseHandler(object ob)
    {
        BuyDiamondResponse data = ob as BuyDiamondResponse;
        if (data.code == 200)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg(CNString2.PayJumping, 2);
            GLogger.LogError(">>>>>>>>>>>>>订单号>>>>>>>>>>>>>>>>>>>>： " + data.tradeNo);
            orderNo = data.tradeNo;
            if (isWeChat)
            {
                isWeChat = false;
                UserInfos.GetInstance().isClickPayBtn = true;
                // Order matters here. The platform type is set, the SDK is initialised and given
                // payCallBack, and only then is it asked to pay, so the result has a handler.
                SDKPlatformFactory.GetInstance().platformType = (int)PayPlatformType.WeChat;
                JsonData jsonData = GetJsonData(data.tradeNo, PayPlatformType.WeChat);
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();
                SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(jsonData);
            }
            else if (isZhiFuBao)
            {
                isZhiFuBao = false;
                UserInfos.GetInstance().isClickPayBtn = true;
                SDKPlatformFactory.GetInstance().platformType = (int)PayPlatformType.ZhiFuBao;
                JsonData jsonData = GetJsonData(data.tradeNo, PayPlatformType.ZhiFuBao);
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();
                SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(jsonData);
            }
            else if (isMessage)
            {
                isMessage = false;
                UserInfos.GetInstance().isClickPayBtn = true;
                SDKPlatformFactory.GetInstance().platformType = (int)PayPlatformType.Message;
                JsonData jsonData = GetJsonData(data.tradeNo, PayPlatformType.Message);
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();
                SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(jsonData);
            }
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg(CNString2.ErrorTradeNumber, 2);
        }
    }

    /// <summary>
    /// Serialises an ObjectData with LitJson and parses the text back into a JsonData tree. For
    /// example, RMB 6 and trade "T1" give price "6", outTradNo "T1" and the WeChat URL as
    /// notify_url. A type not listed in the switch leaves notify_url null.
    /// </summary>
    private JsonData GetJsonData(string tradeNo, PayPlatformType type)
    {
        ObjectData objData = new ObjectData();
        objData.productName = GetPayUIView().goodsDescribe;
        objData.price = GetPayUIView().diamongInfo.RMB.ToString();
        objData.outTradNo = tradeNo;
        switch (type)
        {
            case PayPlatformType.WeChat:
                objData.notify_url = CNString2.WeChat_PAY_URL;
                break;
            case PayPlatformType.ZhiFuBao:
                objData.notify_url = CNString2.ZhiFuBao_PAY_URL;
                break;
            case PayPlatformType.Message:
                objData.notify_url = CNString2.Message_PAY_URL;
                break;
        }
        return JsonMapper.ToObject(JsonMapper.ToJson(objData));
    }

    /// <summary>
    /// JsonMapper uses these public field names as the payload keys, so renaming a field changes
    /// what the SDK receives.
    /// </summary>
    private class ObjectData
    {
        public string productName;
        public string price;
        public string outTradNo;
        public string notify_url;
    }

    /// <summary>
    /// Runs only while isClick is true. It sends the order request, marks WeChat as the chosen
    /// platform, and closes the gate so repeated taps do not create more orders.
    /// </summary>
    private void WeiXinHandler(GameObject gb)
    {
        if (GetPayUIView().isClick)
        {
            BuyDiamondRequest sendRequest = new BuyDiamondRequest();
            sendRequest.shopId = GetPayUIView().shopId;
            sendRequest.buyType = GetPayUIView().buyType;
            SendNotification(BuyDiamondCommand.Name, sendRequest);
            isWeChat = true;
            isZhiFuBao = false;
            isMessage = false;
            GetPayUIView().isClick = false;
            GLogger.LogError(">>>>>>>>>>>>>>>>>>点击微信支付>>>>>>>>>>>>>>");
        }
    }
    /// <summary>
    /// Same as WeiXinHandler, with the ZhiFuBao flag as the only one set.
    /// </summary>
    private void ZhiFuBaoHandler(GameObject gb)
    {
        if (GetPayUIView().isClick)
        {
            BuyDiamondRequest sendRequest = new BuyDiamondRequest();
            sendRequest.shopId = GetPayUIView().shopId;
            sendRequest.buyType = GetPayUIView().buyType;
            SendNotification(BuyDiamondCommand.Name, sendRequest);
            isZhiFuBao = true;
            isWeChat = false;
            isMessage = false;
            GetPayUIView().isClick = false;
            GLogger.LogError(">>>>>>>>>>>>>>>>>>点击支付宝支付>>>>>>>>>>>>>>");
        }
    }

    /// <summary>
    /// The SDK result arrives as a string. "true" starts server validation and "cancel" quietly
    /// reopens the dialog. Anything else, including null or a value that is not a string, is
    /// treated as a failure and shown as one.
    /// </summary>
    void payCallBack(object value)
    {
        string result = value as string;
        GLogger.LogError("0000>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>resultresultresultresultresult : " + result);
        if (result == "true")
        {
            CommonMesgTips.GetInstance().ShowTipsMsg(CNString2.WaitingValidate, 2);
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>等待验证!!!!!!!!!!!!!!!!!!!");
            // With orderNo "T1", this becomes Validate_PAY_URL followed by "?orderNo=T1".
            string uri = string.Format("{0}{1}{2}", CNString2.Validate_PAY_URL, "?orderNo=", orderNo);
            ValidateManage.GetInstance().ValidateOrderNo(uri);
            // SendSuccessRequest runs when ValidateManage reports the order as confirmed.
            ValidateManage.GetInstance().validateCallBack = SendSuccessRequest;
        }
        else if (result == "cancel")
        {
            GLogger.LogError(">cancel>>>>>>>>>>>>>cancelcancelcancelcancelcancelcancelcancelcancelcancelcancel");
            // Cancel and failure both clear the SDK state only if a payment was started, then
            // reopen the click gate so the player can try again.
            if (UserInfos.GetInstance().isClickPayBtn)
            {
                InitClearPayPlatform();
            }
            UserInfos.GetInstance().isClickPayBtn = false;
            GetPayUIView().isClick = true;
        }
        else
        {
            GLogger.LogError(">false>>>>>>>>>>>>>falsefalsefalsefalsefalsefalsefalsefalsefalsefalsefalsefalsefalse");
            CommonMesgTips.GetInstance().ShowTipsMsg(CNString2.PayFailure, 2);
            if (UserInfos.GetInstance().isClickPayBtn)
            {
                InitClearPayPlatform();
            }
            UserInfos.GetInstance().isClickPayBtn = false;
            GetPayUIView().isClick = true;
        }
    }

    /// <summary>
    /// Sends the confirmed purchase on to BuyDiamondProxy through BuyDiamondSuccessCommand. In the
    /// TestGame scene it also sends the view with BuyLifeAfterBuyDiamond. The dialog closes last,
    /// because the view's fields are read first.
    /// </summary>
    private void SendSuccessRequest()
    {
        BuySuccussRequest sendRequest = new BuySuccussRequest();
        sendRequest.shopId = GetPayUIView().shopId;
        sendRequest.buyType = GetPayUIView().buyType;
        SendNotification(BuyDiamondSuccessCommand.Name, sendRequest);
        if (Application.loadedLevelName == "TestGame")//主界面购买钻石
        {
            SendNotification(GameNotification.BuyLifeAfterBuyDiamond, GetPayUIView());
        }
        GetPayUIView().isClick = true;
        DestroySelf();
    }

    /// <summary>
    /// Sets the platform type back to None and removes any WeiXinSDKPlatform or ZhiFuBaoSDKPlatform
    /// component from the factory's platform object.
    /// </summary>
    void InitClearPayPlatform()
    {
        SDKPlatformFactory.GetInstance().platformType = (int)PayPlatformType.None;
        WeiXinSDKPlatform weixinPaySDKObje = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<WeiXinSDKPlatform>();
        if (weixinPaySDKObje != null)
        {
            GameObject.Destroy(weixinPaySDKObje);
        }

        ZhiFuBaoSDKPlatform zhifubaoPaySDKObje = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<ZhiFuBaoSDKPlatform>();
        if (zhifubaoPaySDKObje != null)
        {
            GameObject.Destroy(zhifubaoPaySDKObje);
        }
    }
}

/// <summary>
/// One cell of the lottery wheel. It shows a reward icon and an optional number.
/// </summary>
public class LotteryItem : MonoBehaviour
{
    public UISprite RewardIcon;//奖品icon
    public UILabel RewardName;//奖品数量或时间
    public int itemId;
    [HideInInspector]
    public UIAtlas uiatlas;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent commpont = GetComponent<GetCommponent>();
        RewardIcon = commpont.GetDefaultGB<UISprite>(0);
        RewardName = commpont.GetDefaultGB<UILabel>(1);
    }

    /// <summary>
    /// Moves the cell to its position, then takes the atlas from ShowRewardAtlas(Type). The sprite
    /// name comes from the pet table for Pet and from the prop table for every other listed type. A
    /// Type value outside the switch leaves the icon unchanged.
    /// </summary>
    public void SetValue(int id, int Type, int IconId, int NameId, Vector3 position)
    {
        itemId = id;
        transform.localPosition = position;
        switch (Type)
        {
            case (int)LotteryAwardType.Prop:
                {
                    Prop prop = NewPropParseXML.GetPropById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = prop.icon;
                }
                break;
            case (int)LotteryAwardType.CornPart:
                {
                    Prop prop = NewPropParseXML.GetPropById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = prop.icon;
                }
                break;
            case (int)LotteryAwardType.Pet:
                {
                    PetEntiy petInfo = PetParseXml.GetPetEntityById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = petInfo.PetIcon;
                }
                break;
            case (int)LotteryAwardType.Corn:
                {
                    Prop prop = NewPropParseXML.GetPropById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = prop.icon;
                }
                break;
            case (int)LotteryAwardType.Diamond:
                {
                    Prop prop = NewPropParseXML.GetPropById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = prop.icon;
                }
                break;
            case (int)LotteryAwardType.Mileage:
                {
                    Prop prop = NewPropParseXML.GetPropById(IconId);
                    uiatlas = UserInfos.GetInstance().ShowRewardAtlas(Type);
                    RewardIcon.atlas = uiatlas;
                    RewardIcon.spriteName = prop.icon;
                }
                break;
        }

        // NameId 0 hides the label. Any other value is shown as plain digits, so 50 shows "50".
        if (NameId == 0)
        {
            RewardName.gameObject.SetActive(false);
        }
        else
        {
            RewardName.text = NameId.ToString();
        }
    }
}
