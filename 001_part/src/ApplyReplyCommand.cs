/*
 * PureMVC command that looks up the registered FriendProxy and passes the notification's
 * ApplyReplyRequest body to its SendApplyFriend method.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ApplyReplyCommand : SimpleCommand {
	public static string Name = "ApplyReplyCommand";
	

	public ApplyReplyCommand(){
	}
	
	public override void Execute(INotification notification)
    {
		FriendProxy proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		
		ApplyReplyRequest vo = notification.Body as ApplyReplyRequest;
		
		proxy.SendApplyFriend (vo);
	}
}
