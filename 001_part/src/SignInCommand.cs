/*
 * Builds an empty SignInRequest and hands it to SignInProxy to send; the proxy must already be
 * registered with the facade when this command runs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SignInCommand : SimpleCommand 
{
    public static string Name = "SignInCommand";
    
    /// <summary>
    /// 发送request
    /// module = 14;
    /// cmd = 1;
    /// </summary>
    /// <param name="notification"></param>
	public override void Execute(INotification notification)
	{
        SignInProxy proxy = Facade.RetrieveProxy(SignInProxy.NAME) as SignInProxy;

        SignInRequest currentSignInRequest = new SignInRequest();

        proxy.SendSignInVoRequest(currentSignInRequest);
	}
}
