/*
 * Forwards a GameReq found in the notification body to GameProxy.SendGameInfo; a body of any other
 * type arrives there as null.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GameCommand : SimpleCommand {

    public static string Name = "GameCommand";
	public GameCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        GameProxy gameProxy = Facade.RetrieveProxy(GameProxy.NAME) as GameProxy;

        GameReq LoginVo = notification.Body as GameReq;

        gameProxy.SendGameInfo(LoginVo);
    }
}
