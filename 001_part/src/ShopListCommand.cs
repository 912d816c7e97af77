using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Buys a shop-list prop. The body is the BuyPropRequest built by LoadShopListMediator.
/// </summary>
public class ShopListCommand : SimpleCommand
{
    public static string Name = "ShopListCommand";

    public override void Execute(INotification notification)
    {
        ShopListProxy proxy = Facade.RetrieveProxy(ShopListProxy.NAME) as ShopListProxy;
        BuyPropRequest request = notification.Body as BuyPropRequest;
        proxy.SendBuyProp(request);
    }
}
