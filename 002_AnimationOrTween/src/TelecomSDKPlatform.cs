/*
 * Serves as the Telecom adapter. Init succeeds immediately, and exit calls quitGame. Pay passes
 * productId and outTradNo to the activity's DianXinPay method. A null request is logged and
 * dropped.
 */
using LitJson;
using UnityEngine;


/// <summary>
/// 平台SDK 
/// </summary>
public class TelecomSDKPlatform : BaseSDKPlatform
{


    #region 初始化 END
    public override void SDKInit()
    {
        GLogger.LogError("sdk log TelecomSDKPlatform SDKInit=========================================================================");

        InitCallback(true);
    }
    #endregion 初始化 END

    #region 支付 END
    public override void SDKPay(JsonData payParam)
    {
        GLogger.LogError("sdk log TelecomSDKPlatform SDKPay " + (payParam == null ? "null" : payParam.ToJson()));
        if (payParam == null)
        {
            GLogger.LogError("sdk log pay param is null ！");
            return;
        }

        //回传参数(服务器根据你回传的参数 生成订单号 放入客户端计费界面)
        string productId = payParam["productId"].ToString();
        string outTradNo = payParam["outTradNo"].ToString();

        GLogger.LogError(productId + outTradNo);
        // DianXinPay is the native method name this adapter alone uses. The argument order is
        // productId first, then outTradNo.
        UnityCallSDKMethod("DianXinPay", productId, outTradNo);
    }

    #endregion 支付 END

    #region 退出游戏 END
    public override void ExitGame()
    {

        GLogger.LogError("sdk log TelecomSDKPlatform ExitGame");

        UnityCallSDKMethod("quitGame");

    }
    #endregion 退出游戏 END




}
