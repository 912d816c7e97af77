/*
 * Serves as the Alipay adapter. Init reports success at once, and exit calls quitGame. Pay reads
 * productName, price, outTradNo and notify_url from the JSON and sends them to the activity's
 * zhifubaopay method, the same call the Message adapter makes.
 */
using UnityEngine;
using LitJson;


/// <summary>
/// 平台SDK 
/// </summary>
public class ZhiFuBaoSDKPlatform : BaseSDKPlatform
{


    #region 初始化 END
    public override void SDKInit()
    {
        GLogger.Log("sdk log ZhiFuBaoSDKPlatform SDKInit=========================================================================");

        InitCallback(true);
    }
    #endregion 初始化 END

    #region 支付 END
    public override void SDKPay(JsonData payParam)
    {
        GLogger.LogError("sdk log ZhiFuBaoSDKPlatform SDKPay " + (payParam == null ? "null" : payParam.ToJson()));
        // A null request is logged and returns, with no native call.
        if (payParam == null)
        {
            GLogger.LogError("sdk log pay param is null ！");
            return;
        }

        string productName = payParam["productName"].ToString();
        string price = payParam["price"].ToString();
        string outTradNo = payParam["outTradNo"].ToString();
        string notifyUrl = payParam["notify_url"].ToString();
        GLogger.LogError(productName + price + outTradNo + notifyUrl);
        // The argument order must match the Java zhifubaopay method's parameters.
        UnityCallSDKMethod("zhifubaopay", productName, price, outTradNo, notifyUrl);

    }

    #endregion 支付 END


    #region 退出游戏 END
    public override void ExitGame()
    {
        GLogger.Log("sdk log ZhiFuBaoSDKPlatform ExitGame");

        UnityCallSDKMethod("quitGame");
    }
    #endregion 退出游戏 END


}
