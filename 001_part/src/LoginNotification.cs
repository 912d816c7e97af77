/// <summary>
/// Names of the login and connection notifications (LoginProxy, LoginRandomNameProxy, HeartProxy,
/// PublicProxy send them). Listeners match on the string value, so the values stay unique.
/// </summary>
public class LoginNotification
{
    /// <summary>LoginRes arrived.</summary>
    public static string Login = "LoginNotification_Login";

    /// <summary>LoginRandomRes arrived (new character named).</summary>
    public static string LoginRandom = "LoginNotification_LoginRandom";

    /// <summary>PlayerLoginRes arrived.</summary>
    public static string PlayerLogin = "LoginNotification_PlayerLogin";

    /// <summary>GetPlayerRes arrived.</summary>
    public static string LOGIN_GET_PLAERY_1 = "LoginNotification_GetPlayer";

    /// <summary>UserReconnectResponse arrived.</summary>
    public static string UserReconnect = "LoginNotification_UserReconnect";

    public static string KickOff = "LoginNotification_KickOff";

    public static string Heart = "LoginNotification_Heart";

    public static string ChangePlayerInfo = "LoginNotification_ChangePlayerInfo";

    public static string BuyCornResponse = "LoginNotification_BuyCornResponse";
}
