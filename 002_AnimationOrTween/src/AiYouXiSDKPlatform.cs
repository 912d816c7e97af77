/*
 * Adapts the shared Android bridge for one more channel. Init reports success at once. A login
 * reply counts only when its '*'-split text has at least two parts and the first is "true".
 * Entering the game fires the login callback straight away, and exit asks the Java activity to run
 * quitGame.
 */
using System;
using UnityEngine;


/// <summary>
/// 平台SDK 
/// </summary>
public class AiYouXiSDKPlatform : BaseSDKPlatform
{


    #region 初始化 END
    public override void SDKInit()
    {
        GLogger.Log("sdk log AiYouXiSDKPlatform SDKInit=========================================================================");

        InitCallback(true);
    }
    public override void SDKLoginCallBack(System.Object value) 
    {
        GLogger.Log("sdk log AiYouXiSDKPlatform SDKLoginCallBack");
        // A null reply is dropped with no callback at all, so the login delegate is neither fired
        // nor cleared.
        if (value != null)
        {
            string result = (string)value;
            GLogger.Log("sdk log AiYouXiSDKPlatform str " + result.Length + " " + result);
            string[] results = result.Split('*');
            // For "true*123" the original value goes to the base, which reports success and clears
            // the delegate. For "false*x" or plain "true" the base gets null, which reports
            // failure and keeps the delegate registered.
            if (results.Length > 1 && results[0] == "true")
            {
                base.SDKLoginCallBack(value);
            }
            else
            {
                base.SDKLoginCallBack(null);
            }
        }
    }


    public override void SDKLoginGame() 
    {
        // The delegate is not cleared here, so each call fires it again.
        if (loginFinishCallBack != null) 
        {
            loginFinishCallBack(true);
        }
    
    }

    #endregion 初始化 END

    #region 退出游戏 END
    public override void ExitGame()
    {
        GLogger.Log("sdk log AiYouXiSDKPlatform ExitGame");

        UnityCallSDKMethod("quitGame");


    }
    #endregion 退出游戏 END


}
