using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Asks for a payment order. The body is a BuyDiamondRequest; the order number comes back through
/// BuyDiamondProxy as GetMainViewNotification.BuyDiamond.
/// </summary>
public class BuyDiamondCommand : SimpleCommand
{
    public static string Name = "BuyDiamondCommand";

    public override void Execute(INotification notification)
    {
        BuyDiamondProxy proxy = Facade.RetrieveProxy(BuyDiamondProxy.NAME) as BuyDiamondProxy;
        BuyDiamondRequest request = notification.Body as BuyDiamondRequest;
        proxy.SendBuyDiamond(request);
    }
}
