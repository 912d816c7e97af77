/*
 * Takes the Login carried by the notification, overwrites its platform id, token and version, and
 * sends it through LoginProxy.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class LoginCommand : SimpleCommand
{
    public static string Name = "LoginCommand";

	public LoginCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        LoginProxy loginProxy = Facade.RetrieveProxy(LoginProxy.NAME) as LoginProxy;



        Login LoginVo = new Login();
		// If the body is not a Login, the cast yields null and the next assignment throws.
		LoginVo =notification.Body as Login;
        LoginVo.platformId = 0;
        LoginVo.token = ""; 
		LoginVo.version = "1.0.0";

        

        loginProxy.SendLogin(LoginVo);
    }
}
