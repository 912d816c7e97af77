/*
 * Forwards a notification's body, cast to PlayerTaskRewardRequest, to the registered
 * PlayerTaskProxy's SendPlayerTask.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerTaskCommand : SimpleCommand
{
	public static string Name = "PlayerTaskCommand";
    
    public PlayerTaskCommand()
            : base()
    {
 
    }
	
    public override void Execute(INotification notification)
    {
       	PlayerTaskProxy proxy = Facade.RetrieveProxy (PlayerTaskProxy.NAME) as PlayerTaskProxy;
        PlayerTaskRewardRequest PlayerTask = new PlayerTaskRewardRequest();
        // The as cast yields null when the body is another type, and that null is what gets sent.
        PlayerTask = notification.Body as PlayerTaskRewardRequest;
        proxy.SendPlayerTask(PlayerTask);
    }
 }
