/*
 * PureMVC command that fetches the registered FriendProxy and forwards the notification's
 * DelFriendRequest body to its SendDelFriend method.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class DelFriendCommand : SimpleCommand {
	public static string Name = "DelFriendCommand";

	public DelFriendCommand()
    {	}
	
	public override void Execute(INotification notification)
    {
		FriendProxy proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		
		DelFriendRequest vo = notification.Body as DelFriendRequest;
		
		proxy.SendDelFriend (vo);
	}
}
