/*
 * Serves as the Unicom adapter. Init succeeds immediately, and exit calls quitGame. Pay passes
 * productId and outTradNo to the activity's gotoPay, the same native method the China Mobile
 * adapter calls. A null request is logged and returns without a native call.
 */
using LitJson;
using UnityEngine;


/// <summary>
/// 平台SDK 
/// </summary>
public class UnicomSDKPlatform : BaseSDKPlatform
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

        string productId = payParam["productId"].ToString();
        string outTradNo = payParam["outTradNo"].ToString();

        GLogger.LogError(productId + outTradNo);
        // Both arguments are strings read from the JSON with ToString.
        UnityCallSDKMethod("gotoPay", productId, outTradNo);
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
