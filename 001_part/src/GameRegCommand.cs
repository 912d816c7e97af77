/*
 * Registers the GameProxy and four game commands with the facade; it must run before those
 * commands fire, because the shown ones retrieve GameProxy by NAME when they execute.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class GameRegCommand : SimpleCommand {

    public static string Name = "GameRegCommand";
	public GameRegCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        Facade.RegisterProxy(new GameProxy());
        Facade.RegisterCommand(GameCommand.Name, typeof(GameCommand));
        Facade.RegisterCommand(GameAgainCommand.Name, typeof(GameAgainCommand));
        Facade.RegisterCommand(BuyLifeRestartCommand.Name, typeof(BuyLifeRestartCommand));
        Facade.RegisterCommand(GiveUpGameCommand.Name, typeof(GiveUpGameCommand));
    }
}
