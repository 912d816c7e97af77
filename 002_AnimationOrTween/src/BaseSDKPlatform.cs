/*
 * Serves as the MonoBehaviour base for per-channel SDK adapters. Game code registers delegates and
 * calls the virtual methods. Subclasses override them to forward requests to the Android activity
 * through UnityCallSDKMethod. Native replies arrive at the callback methods, which pass the result
 * on to the registered delegates. By default init succeeds immediately, login asks the activity
 * for gotoLogin, and pay and URL opening do nothing.
 */
using System;
using UnityEngine;
using LitJson;


/// <summary>
/// 平台SDK 
/// </summary>
public class BaseSDKPlatform : MonoBehaviour
{
    /// <summary>
    /// 4, 5 and 6 are the literal cases the factory maps to the ChinaMobile, Telecom and Unicom
    /// adapters.
    /// </summary>
    public const int SDK_TYPE_INIT = 0, SDK_TYPE_CHINAMOBLIE = 4, SDK_TYPE_TELECOM = 5, SDK_TYPE_UNICOM = 6; // SDKPlatformFactory.platformType values

    public delegate void RechargeFinishCallback(System.Object value);
    /// <summary>
    /// Gets the pay reply exactly as the native side sent it, with no parsing.
    /// </summary>
    public RechargeFinishCallback rechargeFinishCallback;


    public delegate void LoginFinishCallBack(bool value);
    public LoginFinishCallBack loginFinishCallBack;

    public delegate void InitFinishCallBack(bool value);
    public InitFinishCallBack initFinishCallBack;

    public delegate void PayZhiFuBao(JsonData data);
    public PayZhiFuBao payZhiFuBao;

    public delegate void PayWeChat(JsonData data);
    public PayWeChat payWeChat;

    public delegate void LoginSDK();
    public LoginSDK loginSDK;

    public virtual void SDKOpenURL(string url)
    {

    }
    #region 初始化 END
    public virtual void SDKInit()
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKInit");


        InitCallback(true);

    }
    /// <summary>
    /// The init delegate is kept after firing, so every later call to this method fires it again.
    /// </summary>
    public virtual void InitCallback(bool value)
    {
        GLogger.Log("sdk log BaseSDKPlatform InitCallback");
        if (initFinishCallBack != null)
        {
            initFinishCallBack(value);
        }
    }
    #endregion 初始化 END


    #region Login END

    public virtual void SDKLogin()
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKLogin");
        UnityCallSDKMethod("gotoLogin");
    }
    /// <summary>
    /// The flag goes to gotoLogin as its only argument. The init delegate is then fired again with
    /// true, right after the login request is sent.
    /// </summary>
    public virtual void SDKLogin(string flag)
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKLogin Param " + flag);

        UnityCallSDKMethod("gotoLogin", flag);
        InitCallback(true);
    }


    public virtual void SDKLoginCallBack(System.Object value)
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKLoginCallBack");
        if (loginFinishCallBack != null)
        {
            // Success means only that the reply is non-null; its content is not inspected. A null
            // reply reports false and leaves the delegate in place for another attempt.
            loginFinishCallBack(value != null);

            if (value != null)//防止重复回调
            {
                loginFinishCallBack = null;
            }

        }
    }

    public virtual void SDKLoginGame()
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKLoginGame");
    }
    public virtual void SDKPay(JsonData payParam)
    {

    }
    /// <summary>
    /// The recharge delegate is never cleared, so it fires for every pay reply.
    /// </summary>
    public virtual void SDKPayCallBack(System.Object value)
    {
        GLogger.Log("sdk log BaseSDKPlatform SDKPayCallBack");

        GLogger.Log(">>>>>>>>>>>>>>>>>>>>sdk log BaseSDKPlatform SDKPayCallBack>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

        if (rechargeFinishCallback != null)
        {
            GLogger.Log("1111111111111111>>>>>>>>>>>>>>>>>>>>sdk log BaseSDKPlatform SDKPayCallBack>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            rechargeFinishCallback(value);
        }

    }
    public virtual void enterGameCallSkdMethod(JsonData json) 
    { 
        GLogger.Log("sdk log BaseSDKPlatform enterGameCallSkdMethod");
    }

    #endregion Login END

    #region expand network interface
    public virtual void ExitGame()
    {
        GLogger.Log("sdk log BaseSDKPlatform ExitGame");
    }

    private void ExitGameCallBack(bool isConfirm)
    {
        if (isConfirm) 
        {
            Application.Quit();
        }
    }

    public virtual void ChangeAccountCallBack()
    {
        GLogger.Log("xyz test BaseSDKPlatform ChangeAccountCallBack");
    }

    public void BackToLogin()
    {
    }
    #endregion


    /// <summary>
    /// Works only on an Android player. Each call fetches UnityPlayer.currentActivity and invokes
    /// the named Java method with args. The using blocks release both Java references afterward.
    /// </summary>
    public void UnityCallSDKMethod(string methodName, params object[] args)
    {
        GLogger.Log("UnityCallSDKMethod======>>>>>> " + methodName);
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(methodName, args);
            }
        }
    }



}
