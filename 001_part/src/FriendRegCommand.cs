/*
 * Setup command for the friend feature. It registers one FriendProxy and binds seven command names
 * to their types. The shown friend commands (AddFriends, FindFriend, Like, PK) retrieve
 * FriendProxy by name but never register it, so this command has to run before any of them
 * executes.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FriendRegCommand : SimpleCommand {
    public static string Name = "FriendRegCommand";

    public override void Execute (INotification notification) {
        base.Facade.RegisterProxy (new FriendProxy ());
        base.Facade.RegisterCommand (FindFriendCommand.Name, typeof(FindFriendCommand));
        base.Facade.RegisterCommand (AddFriendsCommand.Name, typeof(AddFriendsCommand));
        base.Facade.RegisterCommand (LikeCommand.Name, typeof(LikeCommand));
        base.Facade.RegisterCommand (PKCommand.Name, typeof(PKCommand));
        base.Facade.RegisterCommand (DelFriendCommand.Name, typeof(DelFriendCommand));
        base.Facade.RegisterCommand (ApplyReplyCommand.Name, typeof(ApplyReplyCommand));
        base.Facade.RegisterCommand (RandomReferCommand.Name, typeof(RandomReferCommand));
    }
}
