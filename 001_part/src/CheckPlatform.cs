/// <summary>
/// check platform,when platform is ChinaMobile or ChinaUnicom or ChinaTelecom
/// </summary>
public class CheckPlatform
{
    /// <summary>
    /// Holds no state; every check is static.
    /// </summary>
    public CheckPlatform()
    {

    }

    /// <summary>
    /// check is chinaMobile
    /// </summary>
    public static bool IsMobilePlatform()
    {
        // Each check reads the current platform type fresh, so the result follows any later change
        // to it.
        if (PlatformUserInfos.GetInstance().currentPlatformType == BaseSDKPlatform.SDK_TYPE_CHINAMOBLIE)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// IsTelecomPlatform
    /// </summary>
    public static bool IsTelecomPlatform()
    {
        if (PlatformUserInfos.GetInstance().currentPlatformType == BaseSDKPlatform.SDK_TYPE_TELECOM)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// is UnicomPlatform
    /// </summary>
    public static bool IsUnicomPlatform()
    {
        if (PlatformUserInfos.GetInstance().currentPlatformType == BaseSDKPlatform.SDK_TYPE_UNICOM)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
