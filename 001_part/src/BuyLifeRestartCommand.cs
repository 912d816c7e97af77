/*
 * Takes a BuyLifeRestartRequest from the notification body and hands it to the registered
 * GameProxy to send; a body of another type reaches SendLifeInfo as null.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BuyLifeRestartCommand : SimpleCommand {

    public static string Name = "BuyLifeRestartCommand";
	public BuyLifeRestartCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        GameProxy gameProxy = Facade.RetrieveProxy(GameProxy.NAME) as GameProxy;

        BuyLifeRestartRequest gameVo = notification.Body as BuyLifeRestartRequest;

        gameProxy.SendLifeInfo(gameVo);
    }
}
