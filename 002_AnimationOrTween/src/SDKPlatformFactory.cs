/*
 * PlatformType holds numeric channel ids. SDKPlatformFactory is a scene singleton whose
 * GetSDKPlatform adds the matching adapter component to its own GameObject the first time it is
 * called. The adapter is then cached, so changing platformType later has no effect once an adapter
 * exists.
 */
using UnityEngine;

public class PlatformType
{
    //微信
    public const int TYPE_WEIXIN = 1;

    //支付宝
    public const int TYPE_ZHIFUBAO = 2;

    //熊猫玩
    public const int TYPE_IOS_XY = 201;
    //apple Store
    public const int TYPE_IOS_IAPPLE = 202;
    //快用
    public const int TYPE_IOS_KUAIYONG = 203;
    //i苹果
    public const int TYPE_IOS_ITOOLS = 204;
    //hai马
    public const int TYPE_IOS_HAIMA = 205;
    //PP
    public const int TYPE_IOS_PP = 206;
    //i4
    public const int TYPE_IOS_I4 = 207;
    //91助手
    public const int TYPE_IOS_91 = 208;

}

public class SDKPlatformFactory : MonoBehaviour
{
    private static SDKPlatformFactory instance;
    private BaseSDKPlatform sdk;

    /// <summary>
    /// 1 and 2 come from PlatformType, and 3 to 6 are matched as literals. The iOS ids 201 to 208
    /// have no case.
    /// </summary>
    public int platformType;

    void Awake()
    {
        instance = this;
    }
    public static SDKPlatformFactory GetInstance()
    {
        return instance;
    }



    public BaseSDKPlatform GetSDKPlatform()
    {
        if (sdk != null)
        {
            return sdk;
        }

        // For example, 4 adds ChinaMobileSDKPlatform. An unmatched value such as 0 or 201 leaves
        // sdk null, so null is returned and the next call tries the switch again.
        switch (platformType)
        {
            case PlatformType.TYPE_WEIXIN:

                sdk = gameObject.AddComponent<WeiXinSDKPlatform>();
                break;
            case PlatformType.TYPE_ZHIFUBAO:

                sdk = gameObject.AddComponent<ZhiFuBaoSDKPlatform>();
                break;
            // Channel 3 uses the Message adapter.
            case 3://三大电信渠道
                {
                    sdk = gameObject.AddComponent<MessageSDKPlatform>();

                }
                break;
            case 4:
                {
                    sdk = gameObject.AddComponent<ChinaMobileSDKPlatform>();

                }
                break;
            case 5:
                {
                    sdk = gameObject.AddComponent<TelecomSDKPlatform>();

                }
                break;
            case 6:
                {
                    sdk = gameObject.AddComponent<UnicomSDKPlatform>();

                }
                break;

        }

        return sdk;
    }
}
