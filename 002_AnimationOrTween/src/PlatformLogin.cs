/*
 * Runs login through a scene-held singleton. SDKLogin asks the native side for gotoLogin through
 * PlatformUserInfos. The native reply is delivered to SDKLoginCallBack, which stores the account
 * id and type and sets isPlatformLogin. It then fires CurrentSDKLoginFinishCallBack once and
 * clears it, so callers must register again before the next login. test runs the same success path
 * with fixed values and no native call.
 */
using System;
using UnityEngine;

public class PlatformLogin : MonoBehaviour
{
    public delegate void SDKLoginFinishCallBack(bool value);

    /// <summary>
    /// Set in Awake; GetInstance returns null before any instance awakes, and the last one to awake
    /// afterwards.
    /// </summary>
    private static PlatformLogin instance;

    /// <summary>
    /// 当前SDK登录调用完成回掉，当登录成功时需要调用
    /// 此回掉只会被调用一次
    /// </summary>
    public SDKLoginFinishCallBack CurrentSDKLoginFinishCallBack;
    void Awake()
    {
        GLogger.LogError("AwakeAwake 111111111111111111??????????????????????????????????????????????????????");
        instance = this;
    }
    public static PlatformLogin GetInstance()
    {
        return instance;
    }

    public void SDKLogin()
    {

        GLogger.LogError("222222222222222222222222222222222222222222222222");
        PlatformUserInfos.GetInstance().UnityCallSDKMethod("gotoLogin");

    }

    //添加声音信息
    public void SDKMusicCallBack(object isMusic)
    {
        // Only the exact string "true" enables music; anything else, including null, disables it.
        string flog = isMusic as string;
        if (flog == "true")
        {
            PlatformUserInfos.GetInstance().isOpenMusic = true;
        }
        else
        {
            PlatformUserInfos.GetInstance().isOpenMusic = false;
        }
    }

    public void SDKLoginCallBack(object tempResult)
    {
        string result = tempResult as string;  // C#当中的强转一定要按类型强转 

        // For "true*42*yidong", platformId becomes "42" and platformType becomes "yidong". Any
        // other first part leaves the state unchanged and fires nothing.
        string[] results = result.Split('*');
        if (results[0] == "true")
        {
            PlatformUserInfos.GetInstance().platformId = results[1];
            PlatformUserInfos.GetInstance().platformType = results[2];//设置账号类型
            GLogger.LogError(">>>>PlatformUserInfos.GetInstance ().platformId " + PlatformUserInfos.GetInstance().platformId);
            GLogger.LogError(">>>>!!!!!!!!!!!PlatformUserInfos.GetInstance ().platformType " + PlatformUserInfos.GetInstance().platformType);


            PlatformUserInfos.GetInstance().isPlatformLogin = true;

            if (CurrentSDKLoginFinishCallBack != null)
            {
                CurrentSDKLoginFinishCallBack(true);
                CurrentSDKLoginFinishCallBack = null;
            }
        }
    }

    /// <summary>
    /// Sets id "11" and type "yidong", then follows the same steps as a successful reply.
    /// </summary>
    public void test()
    {
        PlatformUserInfos.GetInstance().platformId = "11";
        PlatformUserInfos.GetInstance().platformType = "yidong";//设置账号类型
        GLogger.LogError(">>>>PlatformUserInfos.GetInstance ().platformId " + PlatformUserInfos.GetInstance().platformId);
        GLogger.LogError(">>>>!!!!!!!!!!!PlatformUserInfos.GetInstance ().platformType " + PlatformUserInfos.GetInstance().platformType);


        PlatformUserInfos.GetInstance().isPlatformLogin = true;

        if (CurrentSDKLoginFinishCallBack != null)
        {
            CurrentSDKLoginFinishCallBack(true);
            CurrentSDKLoginFinishCallBack = null;
        }
    }
}
