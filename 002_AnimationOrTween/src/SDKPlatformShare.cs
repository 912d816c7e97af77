/***
 * 
 * SDK 分享平台调用
 * */
using UnityEngine;
using System;
public class SDKPlatformShare : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so GetInstance returns null until some instance has woken.
    /// </summary>
    private static SDKPlatformShare instance;
    /// <summary>
    /// Cast to int before being passed on, so result listeners receive 0, 1 or 2.
    /// </summary>
    public enum CallBack_State
    {
        CALLBACK_SUCCESS = 0x00,
        CALLBACK_FAIL = 0x01,
        CALLBACK_CANCEL = 0x02
    };



    public delegate void ShareToWeChatFriendResult(int State);
    public ShareToWeChatFriendResult shareToWeChatFriendResult;

    public delegate void ShareToWeChatMomentsResult(int State);
    public ShareToWeChatMomentsResult shareToWeChatMomentsResult;


    private void Awake()
    {
        instance = this;
    }


    public static SDKPlatformShare GetInstance()
    {
        return instance;
    }
    //分享到微信朋友返回结果
    public void WeChatFriendCallBack(object result)
    {
        // Only the texts "true", "false" and "cancel" reach the listener, and any other text is
        // dropped. When no listener is set, the result is not examined at all.
        String _s = result as String;
        if (shareToWeChatFriendResult != null)
        {
            if (_s.Equals("true"))
            {
                shareToWeChatFriendResult((int)CallBack_State.CALLBACK_SUCCESS);
                GLogger.LogError("++++++++OKOKOKOK" + _s);
            }
            else if (_s.Equals("false"))
            {
                shareToWeChatFriendResult((int)CallBack_State.CALLBACK_FAIL);
                GLogger.LogError("----------Failfail" + _s);
            }
            else if (_s.Equals("cancel"))
            {
                shareToWeChatFriendResult((int)CallBack_State.CALLBACK_CANCEL);
                GLogger.LogError("----------cancelcancel" + _s);
            }
        }
    }

    //分享到朋友圈返回结果
    public void WeChatMomentsCallBack(object result)
    {
        // Same mapping as the friend callback, without the logging.
        String _s = result as String;
        if (shareToWeChatMomentsResult != null)
        {

            if (_s.Equals("true"))
            {
                shareToWeChatMomentsResult((int)CallBack_State.CALLBACK_SUCCESS);
            }
            else if (_s.Equals("false"))
            {
                shareToWeChatMomentsResult((int)CallBack_State.CALLBACK_FAIL);
            }
            else if (_s.Equals("cancel"))
            {
                shareToWeChatMomentsResult((int)CallBack_State.CALLBACK_CANCEL);
            }
        }
    }
    public void UnityCallSDKMethod(string methodName, params object[] args)
    {
        GLogger.Log("UnityCallSDKMethod======>>>>>> " + methodName);
        // Looks up the current Android activity through UnityPlayer and calls the named Java
        // method on it with args. The using blocks release both JNI references after the call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(methodName, args);
            }
        }
    }

}
