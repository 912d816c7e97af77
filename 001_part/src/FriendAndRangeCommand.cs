/*
 * PureMVC command that fetches the registered FriendAndRangeProxy and hands the notification's
 * PlayerRankingRequest body to its SendRange method.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 好友模块和排行模块需要获取的数据
/// </summary>
public class FriendAndRangeCommand : SimpleCommand {
	public static string Name = "FriendAndRangeCommand";

	public FriendAndRangeCommand()
    {
	}

	public override void Execute(INotification notification)
    {
		FriendAndRangeProxy proxy = Facade.RetrieveProxy(FriendAndRangeProxy.NAME) as FriendAndRangeProxy;
        
		PlayerRankingRequest vo = notification.Body as PlayerRankingRequest;
        
		proxy.SendRange (vo);
	}
}
