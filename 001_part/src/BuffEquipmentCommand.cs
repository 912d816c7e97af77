using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Buys a buff from the buff panel. The body is a BuyPropRequest; the bought buff arrives as
/// PropChangeResponse (PublicProxy).
/// </summary>
public class BuffEquipmentCommand : SimpleCommand
{
    public static string Name = "BuffEquipmentCommand";

    public override void Execute(INotification notification)
    {
        BuffEquipmentProxy proxy = Facade.RetrieveProxy(BuffEquipmentProxy.NAME) as BuffEquipmentProxy;
        BuyPropRequest request = notification.Body as BuyPropRequest;
        proxy.SendBuyProp(request);
    }
}
