/// <summary>
/// Sends the new character's name (LoginRandom) and raises LoginNotification.LoginRandom with the
/// reply, LoginRandomRes.
/// </summary>
public class LoginRandomNameProxy : BaseProxy
{
    public static string NAME = "LoginRandomNameProxy";

    public LoginRandomNameProxy()
        : base(NAME, null)
    {
        RegisterNotifictionName(LoginRandomResponse, typeof(LoginRandomRes));
    }

    private void LoginRandomResponse(ResponseVo responseVo)
    {
        SendNotification(LoginNotification.LoginRandom, responseVo as LoginRandomRes);
    }

    public void SendLogin(LoginRandom vo)
    {
        Send(vo);
    }
}
