/*
 * Passes the notification's StartPkRequest, which names the opponent by friendId, to
 * FriendProxy.SendPKInfo on the proxy that FriendRegCommand registers.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class PKCommand : SimpleCommand {
    public static string Name = "PKCommand";

    public override void Execute (INotification notification) {
        FriendProxy proxy = base.Facade.RetrieveProxy (FriendProxy.NAME) as FriendProxy;
        StartPkRequest pk = notification.Body as StartPkRequest;
        proxy.SendPKInfo (pk);
        
    }
}
