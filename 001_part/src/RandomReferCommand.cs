/*
 * Command that passes a RandomReferRequest from the notification body to FriendProxy for sending.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RandomReferCommand : SimpleCommand
{
    public static string Name = "RandomReferCommand";

    public override void Execute(INotification notification)
    {
        FriendProxy proxy;
        // FriendProxy must be registered under FriendProxy.NAME for this to find it.
        proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        RandomReferRequest requestInfo = notification.Body as RandomReferRequest;
        proxy.SendRandomRefer(requestInfo);
    }
}
