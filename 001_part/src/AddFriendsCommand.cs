/*
 * Command that takes the ApplyFriendRequest carried as the notification body and hands it to the
 * FriendProxy that FriendRegCommand registers, which sends the add-friend request.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class AddFriendsCommand : SimpleCommand {
    public static string Name = "AddFriendsCommand";

    public override void Execute(INotification notification)
    {
        FriendProxy proxy = base.Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        ApplyFriendRequest  add = notification.Body as  ApplyFriendRequest ;
        proxy.SendADDFriend(add);
        
    }
}
