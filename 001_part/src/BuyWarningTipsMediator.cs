/*
 * Runs the purchase confirmation popup for BuyWarningTipsView. The constructor wires the view's
 * Yes, No, weiXin and zhiFuBao buttons to handlers. Yes sends a BuyCornRequest when the view's
 * flag is 0, and a BuyDiamondRequest otherwise. The two payment buttons also send a
 * BuyDiamondRequest and record which channel was picked. BuyDiamondResponseHandler uses a
 * successful response to select, init and call the matching SDK platform. payCallBack then hands
 * the view a check URL to poll and installs SendSuccessRequest as the view's success delegate. No
 * clears the SDK components if a payment was started, then closes the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;

public class BuyWarningTipsMediator : BaseMediator
{
    /// <summary>
    /// Hides the base NAME with new; BuyWarningTipsView registers and removes the mediator under
    /// this exact string.
    /// </summary>
    public static new string NAME = "BuyWarningTipsMediator";
    /// <summary>
    /// Stays null until a response with code 200 stores its tradeNo; payCallBack appends it to the
    /// check URL.
    /// </summary>
    public string orderNo = null;
    /// <summary>
    /// isWeChat and isZhiFuBao are set by the two payment buttons, never both true at once, and
    /// cleared as soon as one is used to start a payment.
    /// </summary>
    bool isWeChat = false;
    bool isZhiFuBao = false;

    public BuyWarningTipsMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // This runs from the view's Start, after its Awake has assigned these widget fields.
        UIEventListener.Get(GetBuyWarningTipsView().Yes.gameObject).onClick = YesHandler;
        UIEventListener.Get(GetBuyWarningTipsView().No.gameObject).onClick = NoHandler;
        UIEventListener.Get(GetBuyWarningTipsView().weiXin.gameObject).onClick = WeiXinHandler;
        UIEventListener.Get(GetBuyWarningTipsView().zhiFuBao.gameObject).onClick = ZhiFuBaoHandler;
    }
    /// <summary>
    /// Resets platformType to 0, then removes any WeiXinSDKPlatform and ZhiFuBaoSDKPlatform
    /// components from the SDK platform's GameObject, so a later payment adds fresh ones; a missing
    /// component is only logged.
    /// </summary>
    void InitClearPayPlatform()
    {
        // Set first so that both GetSDKPlatform lookups below use type 0.
        SDKPlatformFactory.GetInstance().platformType = 0;
        WeiXinSDKPlatform weixintemp = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<WeiXinSDKPlatform>();
        if(weixintemp != null)
        {
            MonoBehaviour.Destroy(weixintemp);
        }
        else
        {
            GLogger.LogError(">>>>>>>>>>>>>>111111111111111111111111111111111111111111111111111111111");
        }
        ZhiFuBaoSDKPlatform zhifubaotemp = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<ZhiFuBaoSDKPlatform>();
        if (zhifubaotemp != null)
        {
            MonoBehaviour.Destroy(zhifubaotemp);
        }
        else
        {
            GLogger.LogError(">>>>>>>>>>>>>>22222222222222222222222111111111111111111111111111111111111111111111111111111111");
        }
    }
    #region Function
    public BuyWarningTipsView GetBuyWarningTipsView()
    {
        return (BuyWarningTipsView)ViewComponent;
    }

    /// <summary>
    /// Fills HandlerFun before returning its keys; BuyCornResponse goes to YesResponseHandler and
    /// GetMainViewNotification.BuyCorn goes to BuyCornResponseHandler.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(LoginNotification.BuyCornResponse, YesResponseHandler);
        AddToHandlerFunList(GetMainViewNotification.BuyCorn, BuyCornResponseHandler); 
        return new List<string>(HandlerFun.Keys);
    }
    void YesHandler(GameObject gb)
    {
        // Flag 0 buys with corn; any other flag value takes the diamond path.
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        //玉米
        if (GetBuyWarningTipsView().flag == 0)
        {
            BuyCornRequest request = new BuyCornRequest();
            request.shopId = GetBuyWarningTipsView().shopId;
            this.SendNotification(BuyCornCommand.Name, request);
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("功能开发中,等待服务器!", 2);
            //土豆
            BuyDiamondRequest m_BuyDiamondRequest = new BuyDiamondRequest();
            m_BuyDiamondRequest.shopId = GetBuyWarningTipsView().shopId;
            this.SendNotification(BuyDiamondCommand.Name, m_BuyDiamondRequest);
        }
        
    }
    //玉米
    void YesResponseHandler(object ob)
    {
        // The amount shown comes from UserInfos, not from ob, and the popup is destroyed right
        // after.
        CommonMesgTips.GetInstance().ShowTipsMsg("购买成功！" + "玉米+" + UserInfos.GetInstance().buyedReturnCornCount, 2);
        GetBuyWarningTipsView().DestorySelf();
    }
    //土豆
    void BuyDiamondResponseHandler(object ob)
    {
        BuyDiamondResponse response = ob as BuyDiamondResponse;
        // Code 200 means an order was created; any other code only shows a failure tip.
        if (response.code == 200)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("成功返回订单号！", 2);
            GLogger.LogError(">>>>>>>>>>>>>订单号>>>>>>>>>>>>>>>>>>>>： " + response.tradeNo);
            orderNo = response.tradeNo;
            // Only the channel chosen by the last button click pays. Its flag is cleared first, so
            // a repeated response cannot start a second payment. If neither flag is set, nothing
            // is paid.
            if (isWeChat)
            {
                isWeChat = false;
                // Marks that an SDK payment was started, which makes NoHandler clear the platform
                // components.
                UserInfos.GetInstance().isClickPayBtn = true;
                // platformType is set before the GetSDKPlatform calls below so that they target
                // type 1; the other branch uses 2.
                SDKPlatformFactory.GetInstance().platformType = 1;
                JsonData data = GetJsonData(response.tradeNo, PayPlatformType.WEIXIN);
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();
                // The callback is attached before SDKPay so that the payment result reaches
                // payCallBack.
                SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(data);
            }
            else if (isZhiFuBao)
            {
                isZhiFuBao = false;
                UserInfos.GetInstance().isClickPayBtn = true;
                SDKPlatformFactory.GetInstance().platformType = 2;
                JsonData data = GetJsonData(response.tradeNo, PayPlatformType.ZHIFUBAO);
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();
                SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;
                SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(data);
            }
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("获取订单号失败。。。。。。！", 2);
        }
    }

    void BuyCornResponseHandler(object ob)
    {

        BuyCornResponse response = ob as BuyCornResponse;
        // Only statuses 207 and 208 show a tip; every other status is ignored.
        switch (response.status)
        {

            case 207:
                CommonMesgTips.GetInstance().ShowTipsMsg("没有要兑换的物品", 2);
                break;
            case 208:
                CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够，请充值", 2);
                break;
        }
    }
    void NoHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // Components are cleared only after a payment was started. The flag is then reset and the
        // popup destroyed whether or not that happened.
        if (UserInfos.GetInstance().isClickPayBtn)
        {
            InitClearPayPlatform();
        }
        UserInfos.GetInstance().isClickPayBtn = false;
        GetBuyWarningTipsView().DestorySelf();
    }
    void WeiXinHandler(GameObject gb)
    {
        // The request is the same for both channels. Only the flag pair differs, and it decides
        // which SDK BuyDiamondResponseHandler uses.
        BuyDiamondRequest request = new BuyDiamondRequest();
        request.shopId = GetBuyWarningTipsView().shopId;
        this.SendNotification(BuyDiamondCommand.Name, request);
        isWeChat = true;
        isZhiFuBao = false;
    }
    void ZhiFuBaoHandler(GameObject gb)
    {
        BuyDiamondRequest request = new BuyDiamondRequest();
        request.shopId = GetBuyWarningTipsView().shopId;
        this.SendNotification(BuyDiamondCommand.Name, request);
        isZhiFuBao = true;
        isWeChat = false;
    }

    /// <summary>
    /// Copies the view's diamongInfo description and RMB price plus the trade number into an
    /// ObjectData, and picks notify_url by type. Any other type leaves notify_url null.
    /// </summary>
    JsonData GetJsonData(string tradeNo,PayPlatformType type)
    {
        JsonData jsonData;
        ObjectData od = new ObjectData();
        od.productName = GetBuyWarningTipsView().diamongInfo.Description;
        od.price = GetBuyWarningTipsView().diamongInfo.RMB.ToString();
        od.outTradNo = tradeNo;
        switch (type)
        {
            case PayPlatformType.WEIXIN:
                od.notify_url = "http://pay.example:5555/app/api/corntrade/weixin_callback";
                break;
            case PayPlatformType.ZHIFUBAO:
                od.notify_url = "http://pay.example:5555/app/api/corntrade/alipay_cb";
                break;
        }

        // The LitJson serialize-then-parse round trip turns the object into a JsonData tree keyed
        // by the ObjectData field names.
        jsonData = JsonMapper.ToObject(JsonMapper.ToJson(od));
        return jsonData;
    }

    void payCallBack(object value)
    {
        string end = value as string;
        // Only the exact string "true" counts as success; null, other strings and non-string
        // values all show the failure tip.
        if (end == "true")
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("等待验证！", 2);
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>等待验证!!!!!!!!!!!!!!!!!!!");
            //查询订单号添加--------------------------------------------------------
            string newurl = "http://pay.example:5555/app/api/corntrade/checkTrade?orderNo=" + orderNo;
            // ValidateOrderNo only arms polling and the first request waits about one second in
            // the view's Update, so the delegate assigned next is in place before any poll can
            // succeed.
            GetBuyWarningTipsView().ValidateOrderNo(newurl);
            GetBuyWarningTipsView().paySuccessQequest = SendSuccessRequest;
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("冲值失败！", 2);
        }
    }
    /// <summary>
    /// Called by the view once a poll returns code 200; it reports success for the same shopId
    /// through BuyDiamondSuccessCommand.
    /// </summary>
    void SendSuccessRequest()
    {
        BuySuccussRequest request = new BuySuccussRequest();
        request.shopId = GetBuyWarningTipsView().shopId;
        this.SendNotification(BuyDiamondSuccessCommand.Name, request);
    }
    #endregion
}


//便于生成JSON数据
class ObjectData
{
    /// <summary>
    /// These field names become the JSON keys that GetJsonData passes to SDKPay.
    /// </summary>
    public string productName;
    public string price;
    public string outTradNo;
    public string notify_url;
}
