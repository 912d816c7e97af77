using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Buys a role or car from the equipment panel. The body is a BuyPropRequest; failures come back
/// through PlayerEquipmentViewProxy as GetMainViewNotification.PlayerEquipmentResponse.
/// </summary>
public class PlayerEquipmentCommand : SimpleCommand
{
    public static string Name = "PlayerEquipmentCommand";

    public override void Execute(INotification notification)
    {
        PlayerEquipmentViewProxy proxy = Facade.RetrieveProxy(PlayerEquipmentViewProxy.NAME) as PlayerEquipmentViewProxy;
        BuyPropRequest request = notification.Body as BuyPropRequest;
        proxy.SendBuyProp(request);
    }
}
