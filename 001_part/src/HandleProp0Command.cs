using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Equips a prop. The body is a HandleProp0Request; the reply comes back through HandleProp0Proxy as
/// HandleProp0View.
/// </summary>
public class HandleProp0Command : SimpleCommand
{
    public static string Name = "HandleProp0Command";

    public override void Execute(INotification notification)
    {
        HandleProp0Proxy proxy = Facade.RetrieveProxy(HandleProp0Proxy.NAME) as HandleProp0Proxy;
        HandleProp0Request request = notification.Body as HandleProp0Request;
        proxy.SendProp0View(request);
    }
}
