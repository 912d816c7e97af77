/*
 * Runs the carrier payment dialog for buying diamonds. Tapping the message-pay button sends a
 * BuyDiamondCommand request built from the view's shop id and type. A 200 BuyDiamond response then
 * starts the SDK payment for whichever carrier PlatformUserInfos names. payCallBack receives the
 * SDK result. On success it validates the order number, or skips validation in test mode, and then
 * sends the purchase-success notification. On cancel or failure it resets state. The steps share
 * orderNo, isChinaMobile, the view's isClick flag and UserInfos.isClickPayBtn, which records that
 * a carrier SDK component may need removing on close.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// touch button to buy diamond and choice chinaMobile or china unicom and so on
/// </summary>
public class ChinaMobilePayViewMediator : BaseMediator
{
    public static string NAME = "ChinaMobilePayViewMediator";

    /// <summary>
    /// Set only when this mediator sends a buy request and cleared when the response is handled, so
    /// a single response starts at most one SDK payment.
    /// </summary>
    private bool isChinaMobile = false;

    /// <summary>
    /// Trade number from the last successful BuyDiamond response; payCallBack appends it to the
    /// validation query.
    /// </summary>
    public string orderNo = null;

    public ChinaMobilePayViewMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // The view must already expose closeBtn and messagePay here, because both click handlers
        // are wired in the constructor.
        UIEventListener.Get(GetChinaMobilePayView().closeBtn.gameObject).onClick = NoHandler;
        UIEventListener.Get(GetChinaMobilePayView().messagePay.gameObject).onClick = MessageHandler;
    }

    /// <summary>
    /// register notification handlers
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Each handler is stored in HandlerFun and the interest list is built from its keys, so
        // registering here is enough to receive that notification.
        AddToHandlerFunList(GetMainViewNotification.BuyDiamond, BuyDiamondsResponseHandler);
        AddToHandlerFunList(GameNotification.DeletePayUI, DeletePayUIHandler);
        return new List<string>(HandlerFun.Keys);
    }

    public ChinaMobilePayView GetChinaMobilePayView()
    {
        return ViewComponent as ChinaMobilePayView;
    }

    private void NoHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        DestroySelf();
    }

    /// <summary>
    /// destory self
    /// </summary>
    private void DestroySelf()
    {
        // The carrier SDK component is removed only if a payment was started, but the flag is
        // cleared either way.
        if (UserInfos.GetInstance().isClickPayBtn)
        {
            InitClearPayPlatform();
        }

        UserInfos.GetInstance().isClickPayBtn = false;
        GetChinaMobilePayView().DestorySelf();
    }

    private void MessageHandler(GameObject ob)
    {
        // isClick is a guard: it is cleared after sending and set back to true only on cancel,
        // failure or success, so repeat taps during a pending purchase send nothing.
        if (GetChinaMobilePayView().isClick)
        {
            BuyDiamondRequest request = new BuyDiamondRequest();

            request.shopId = GetChinaMobilePayView().shopId;
            request.buyType = GetChinaMobilePayView().shopType;
            request.payPlatform = BaseSDKPlatform.SDK_TYPE_CHINAMOBLIE;
            request.serverId = 0;
            this.SendNotification(BuyDiamondCommand.Name, request);

            isChinaMobile = true;
            UserInfos.GetInstance().isClickPayBtn = true;
            GetChinaMobilePayView().isClick = false;
        }
    }

    /// <summary>
    /// BuyDiamondsResponse handler
    /// </summary>
    private void BuyDiamondsResponseHandler(object ob)
    {
        // Responses are ignored unless the platform login flag is set; a code other than 200 shows
        // the order failure tip instead.
        if (PlatformUserInfos.GetInstance().isPlatformLogin)
        {
            BuyDiamondResponse response = ob as BuyDiamondResponse;
            if (response.code == 200)
            {
                if (isChinaMobile)
                {
                    isChinaMobile = false;
                    CommonMesgTips.GetInstance().ShowTipsMsg("正在跳转...", 2.0f);
                    GLogger.LogError(">>>>>>>>>>>>>订单号>>>>>>>>>>>>>>>>>>>>： " + response.tradeNo);
                    orderNo = response.tradeNo;

                    // China Mobile passes shopId to GetJsonData, while telecom and unicom pass
                    // shopPrice. If none of the three carriers matches, no payment starts and
                    // isChinaMobile is already cleared.
                    if (CheckPlatform.IsMobilePlatform())
                    {
                        //移动支付
                        SDKPlatformFactory.GetInstance().platformType = BaseSDKPlatform.SDK_TYPE_CHINAMOBLIE;

                        JsonData json = PayDelegateManage.GetInstance().GetJsonData(response.tradeNo, GetChinaMobilePayView().shopId);
                        GLogger.LogError(">>>>>>>>>>移动 " + GetChinaMobilePayView().shopId);

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();

                        // The finish callback is set before SDKPay, so the SDK's result is routed
                        // back to payCallBack.
                        SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(json);
                    }
                    else if (CheckPlatform.IsTelecomPlatform())
                    {
                        //电信支付
                        SDKPlatformFactory.GetInstance().platformType = BaseSDKPlatform.SDK_TYPE_TELECOM;

                        JsonData json = PayDelegateManage.GetInstance().GetJsonData(response.tradeNo, GetChinaMobilePayView().shopPrice);
                        GLogger.LogError(">>>>>>>>>>电信 " + GetChinaMobilePayView().shopPrice);

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(json);
                    }
                    else if (CheckPlatform.IsUnicomPlatform())
                    {
                        //联通支付
                        SDKPlatformFactory.GetInstance().platformType = BaseSDKPlatform.SDK_TYPE_UNICOM;

                        JsonData json = PayDelegateManage.GetInstance().GetJsonData(response.tradeNo, GetChinaMobilePayView().shopPrice);
                        GLogger.LogError(">>>>>>>>>>联通 " + GetChinaMobilePayView().shopPrice);

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKInit();

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().rechargeFinishCallback = payCallBack;

                        SDKPlatformFactory.GetInstance().GetSDKPlatform().SDKPay(json);
                    }
                }
            }
            else
            {
                CommonMesgTips.GetInstance().ShowTipsMsg("获取订单号失败!", 2.0f);
            }
        }
    }

    private void DeletePayUIHandler(object ob)
    {
        // Same login guard as the buy response; when it passes, the SDK component is removed and
        // the view closed.
        if (PlatformUserInfos.GetInstance().isPlatformLogin)
        {
            InitClearPayPlatform();
            GetChinaMobilePayView().DestorySelf();
        }
    }

    private void payCallBack(object value)
    {
        // The SDK result is read as a string: "true" means paid, "cancel" means cancelled, and
        // anything else, including a non-string value that becomes null, is treated as failure.
        string result = value as string;
        if (result == "true")
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("等待验证...", 2.0f);
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>等待验证!!!!!!!!!!!!!!!!!!!");
            string orderUrl = string.Format("{0}{1}{2}", "http://trade.example:5555/game/api/corntrade/checkTrade", "?orderNo=", orderNo);
            // In test mode success is sent at once; otherwise ValidateManage checks the order URL
            // and SendSuccessRequest is registered as its callback.
            if (PlatformUserInfos.GetInstance().isTest)
            {
                SendSuccessRequest();
            }
            else
            {
                ValidateManage.GetInstance().ValidateOrderNo(orderUrl);
                ValidateManage.GetInstance().validateCallBack = SendSuccessRequest;
            }
        }
        else if (result == "cancel")
        {
            // On cancel, state is reset and the pay button re-enabled without a tip, and the
            // dialog stays open.
            if (UserInfos.GetInstance().isClickPayBtn)
            {
                InitClearPayPlatform();
            }

            UserInfos.GetInstance().isClickPayBtn = false;
            GetChinaMobilePayView().isClick = true;
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("充值失败!", 2.0f);

            if (UserInfos.GetInstance().isClickPayBtn)
            {
                InitClearPayPlatform();
            }

            UserInfos.GetInstance().isClickPayBtn = false;
            GetChinaMobilePayView().isClick = true;
        }
    }

    private void SendSuccessRequest()
    {
        BuySuccussRequest request = new BuySuccussRequest();
        request.shopId = GetChinaMobilePayView().shopId;
        request.buyType = GetChinaMobilePayView().shopType;
        this.SendNotification(BuyDiamondSuccessCommand.Name, request);

        // Only in the TestGame scene is BuyLifeAfterBuyDiamond also sent, with the view as its
        // body.
        if (Application.loadedLevelName == "TestGame")
        {
            this.SendNotification(GameNotification.BuyLifeAfterBuyDiamond, GetChinaMobilePayView());
        }

        // Resets both flags, then closes the view.
        GetChinaMobilePayView().isClick = true;
        UserInfos.GetInstance().isClickPayBtn = false;
        GetChinaMobilePayView().DestorySelf();
    }

    private void InitClearPayPlatform()
    {
        // The carrier branch below reads PlatformUserInfos, not the factory, so resetting the
        // factory type to SDK_TYPE_INIT does not change which component is removed.
        SDKPlatformFactory.GetInstance().platformType = BaseSDKPlatform.SDK_TYPE_INIT;

        if (CheckPlatform.IsMobilePlatform())
        {
            ChinaMobileSDKPlatform temp = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<ChinaMobileSDKPlatform>();
            if (temp != null)
            {
                Object.Destroy(temp);
            }
        }
        else if (CheckPlatform.IsTelecomPlatform())
        {
            TelecomSDKPlatform temp = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<TelecomSDKPlatform>();
            if (temp != null)
            {
                Object.Destroy(temp);
            }
        }
        else if (CheckPlatform.IsUnicomPlatform())
        {
            UnicomSDKPlatform temp = SDKPlatformFactory.GetInstance().GetSDKPlatform().gameObject.GetComponent<UnicomSDKPlatform>();
            if (temp != null)
            {
                Object.Destroy(temp);
            }
        }
    }
}
