/*
 * Drives a login scene. Start loads the LoadResources level at once. The object also takes string
 * messages from the native side: a music flag, and a login result that, on success, is stored in
 * PlatformUserInfos before LoadResources is loaded again.
 */
using UnityEngine;

public class ChinaMobileLogin : MonoBehaviour
{
    void Awake()
    {
        GLogger.LogError("AwakeAwake 111111111111111111??????????????????????????????????????????????????????");
    }

    void Start()
    {
        GLogger.LogError("StartStart 2>>>>>>>>>>>>>>>>>>?2222?????????????????????????????????????????????????????");

        Application.LoadLevel("LoadResources");
    }

    //添加声音信息
    public void SDKMusicCallBack(object isMusic)
    {
        // Only the exact string "true" turns music on; null, a non-string or any other text turns
        // it off.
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

        // Expects "true*id*type". For example, "true*9*yidong" gives platformId "9" and
        // platformType "yidong". A first part other than "true" changes nothing and loads no
        // level.
        string[] results = result.Split('*');
        if (results[0] == "true")
        {
            PlatformUserInfos.GetInstance().platformId = results[1];
            PlatformUserInfos.GetInstance().platformType = results[2];//设置账号类型
            GLogger.LogError(">>>>PlatformUserInfos.GetInstance ().platformId " + PlatformUserInfos.GetInstance().platformId);
            GLogger.LogError(">>>>!!!!!!!!!!!PlatformUserInfos.GetInstance ().platformType " + PlatformUserInfos.GetInstance().platformType);


            PlatformUserInfos.GetInstance().isPlatformLogin = true;
            Application.LoadLevel("LoadResources");
        }
    }



}
