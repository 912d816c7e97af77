/*
 * Runs when the SignInCheckedCommand.Name notification is sent. It looks up the registered
 * SignInCheckedProxy and has it send a new SignInCheckedRequest.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SignInCheckedCommand : SimpleCommand
{
    public static string Name = "SignInCheckedCommand";

    public override void Execute(INotification notification)
    {
        SignInCheckedProxy checkedProxy = Facade.RetrieveProxy(SignInCheckedProxy.NAME) as SignInCheckedProxy;
        SignInCheckedRequest request = new SignInCheckedRequest();
        checkedProxy.SendSignInCheckedVoRequest(request);
    }
}
