/*
 * Forwards a GiveUpGameRequest from the notification body to GameProxy.SendGameGiveUp; a body of
 * any other type is passed on as null.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GiveUpGameCommand : SimpleCommand {

    public static string Name = "GiveUpGameCommand";
		
	public GiveUpGameCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        GameProxy gameProxy = Facade.RetrieveProxy(GameProxy.NAME) as GameProxy;

        GiveUpGameRequest gameVo = notification.Body as GiveUpGameRequest;

        gameProxy.SendGameGiveUp(gameVo);
    }
}
