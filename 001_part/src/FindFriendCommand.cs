/*
 * Looks up the FriendProxy registered by FriendRegCommand and passes it the notification's
 * GetNickNameRequest, so the proxy can send the friend search.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FindFriendCommand :SimpleCommand{
    public static string Name = "FindFriendCommand";

    public override void Execute(INotification notification)
    {
        FriendProxy proxy = base.Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        GetNickNameRequest  find = notification.Body as GetNickNameRequest ;
        proxy.SendFindFriend(find);

    }
}
