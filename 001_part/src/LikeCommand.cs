/*
 * Takes a StartWorshipRequest from the notification body and passes it to
 * FriendProxy.SendLikeInfo. FriendRegCommand registers both this command and that proxy.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class LikeCommand : SimpleCommand {
    public static string Name = "LikeCommand";

    public override void Execute (INotification notification) {
        FriendProxy proxy = base.Facade.RetrieveProxy (FriendProxy.NAME) as FriendProxy;
        StartWorshipRequest friendWorship = notification.Body as StartWorshipRequest;
        proxy.SendLikeInfo (friendWorship);
        
    }
}
