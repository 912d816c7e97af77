/// <summary>
/// Sends the login requests and turns their replies into LoginNotification events:
/// LoginRes -> Login, GetPlayerRes -> LOGIN_GET_PLAERY_1, PlayerLoginRes -> PlayerLogin,
/// UserReconnectResponse -> UserReconnect.
/// </summary>
public class LoginProxy : BaseProxy
{
    public static string NAME = "LoginProxy";

    public LoginProxy()
        : base(NAME, null)
    {
        // Each reply type is bound to its handler here. Because a key keeps its first handler, a
        // second LoginProxy would not take over these replies.
        RegisterNotifictionName(LoginResponse, typeof(LoginRes));
        RegisterNotifictionName(GetPlayerResponse, typeof(GetPlayerRes));
        RegisterNotifictionName(PlayerLoginResponse, typeof(PlayerLoginRes));
        RegisterNotifictionName(ReconnectResponse, typeof(UserReconnectResponse));
    }

    private void LoginResponse(ResponseVo responseVo)
    {
        // The cast matches the type registered for this key, so listeners receive a LoginRes as
        // the body, not the base ResponseVo.
        SendNotification(LoginNotification.Login, responseVo as LoginRes);
    }

    private void GetPlayerResponse(ResponseVo responseVo)
    {
        SendNotification(LoginNotification.LOGIN_GET_PLAERY_1, responseVo as GetPlayerRes);
    }

    private void PlayerLoginResponse(ResponseVo responseVo)
    {
        SendNotification(LoginNotification.PlayerLogin, responseVo as PlayerLoginRes);
    }

    private void ReconnectResponse(ResponseVo responseVo)
    {
        SendNotification(LoginNotification.UserReconnect, responseVo as UserReconnectResponse);
    }

    /// <summary>
    /// Send returns without waiting for the server. The matching reply comes back later through
    /// LoginResponse and is raised as LoginNotification.Login.
    /// </summary>
    public void SendLogin(Login vo)
    {
        Send(vo);
    }

    public void SendGetPlayer(GetPlayer vo)
    {
        Send(vo);
    }

    public void SendPlayerLogin(PlayerLoginReq vo)
    {
        Send(vo);
    }

    /// <summary>
    /// The reply to this request arrives through ReconnectResponse.
    /// </summary>
    public void sendReconnect(UserReconnectRequest vo)
    {
        Send(vo);
    }
}
