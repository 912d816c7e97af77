/*
 * Command that forwards a GameAgainRequest from the notification body to GameProxy for sending.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GameAgainCommand : SimpleCommand
{
    public static string Name = "GameAgainCommand";

    public override void Execute(INotification notification)
    {
        GameProxy proxy;
        // The proxy must be registered under GameProxy.NAME, or proxy is null here.
        proxy = Facade.RetrieveProxy(GameProxy.NAME) as GameProxy;
        GameAgainRequest requestInfo = notification.Body as GameAgainRequest;
        proxy.SendGameAgainInfo(requestInfo);
    }
}
