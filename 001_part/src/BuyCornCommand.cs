using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Exchanges diamonds for corn. The body is a BuyCornRequest; the reply comes back through
/// BuyCornProxy as GetMainViewNotification.BuyCorn.
/// </summary>
public class BuyCornCommand : SimpleCommand
{
    public static string Name = "BuyCornCommand";

    public override void Execute(INotification notification)
    {
        BuyCornProxy proxy = Facade.RetrieveProxy(BuyCornProxy.NAME) as BuyCornProxy;
        BuyCornRequest request = notification.Body as BuyCornRequest;
        proxy.SendBuyCorn(request);
    }
}
