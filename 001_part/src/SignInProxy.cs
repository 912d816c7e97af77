/*
 * Sends sign-in requests and, when a SignInResponse arrives, forwards it as a MainSignInView
 * notification for the view to read. The constructor binds the response type to its callback, so
 * the proxy has to exist before any request goes out.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class SignInProxy : BaseProxy 
{
	public static string NAME = "SignInProxy";

    public SignInProxy()
		: base(NAME, null)
	{
        RegisterNotifictionName(GetMainViewProxyResponse, typeof(SignInResponse));
	}

    //在SignInCommand中的proxy.SendSignInVoRequest(currentSignInRequest);在这里注册回调函数
    //收到response之后，调用这个函数，发送消息给界面，在界面里解析
	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
        this.SendNotification(EquipmentsNotification.MainSignInView, responseVo as SignInResponse);
	}
	
	public void SendSignInVoRequest(SignInRequest SignInVo)
	{
        Send(SignInVo);
	}
}
