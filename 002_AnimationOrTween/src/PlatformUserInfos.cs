/*
 * Holds platform login state and music preference in a plain, lazily created shared object.
 * GetInstance creates it on first use, with no locking. UnityCallSDKMethod calls the current
 * Android activity the same way the SDK base does. For quitGame, it first sets TempValue's
 * isQuitGame to false.
 */
using UnityEngine;

public class PlatformUserInfos
{
    public bool isPlatformLogin;
    public bool isOpenMusic;

    public string platformId;

    public string platformType;

    public int currentPlatformType;

    public int validateChinaMobile;//判定是否需要验证手机号 如果需要（返回1 如果不需要（返回0）

    public bool isTest;//用于测试 

    private static PlatformUserInfos userInfo = null;

    public static PlatformUserInfos GetInstance()
    {
        if (userInfo == null)
        {
            userInfo = new PlatformUserInfos();
        }
        return userInfo;
    }

    public void UnityCallSDKMethod(string methodName, params object[] args)
    {
        GLogger.LogError("UnityCallSDKMethod======>>>>>> " + methodName);
        //退出游戏的时候计费界面不回掉
        if (methodName == "quitGame")
        {
            // This is set before the Java call, so the flag is already false when the native quit
            // runs.
            TempValue.GetInstance().isQuitGame = false;
        }

        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(methodName, args);
            }
        }
    }

}
