using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Sets the equipped pendants. The body is a HandlePendantRequest; the reply comes back through
/// HandlePendantProxy.
/// </summary>
public class HandlePendantCommand : SimpleCommand
{
    public static string Name = "HandlePendantCommand";

    public override void Execute(INotification notification)
    {
        HandlePendantProxy proxy = Facade.RetrieveProxy(HandlePendantProxy.NAME) as HandlePendantProxy;
        HandlePendantRequest request = notification.Body as HandlePendantRequest;
        proxy.SendProp0View(request);
    }
}
