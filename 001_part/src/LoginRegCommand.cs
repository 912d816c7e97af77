/*
 * Registers the login-stage proxies and commands with the facade: LoginProxy, GetMainViewProxy,
 * LoginRandomNameProxy and FriendAndRangeProxy, plus seven commands.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class LoginRegCommand : SimpleCommand
{
    public static string Name = "LoginRegCommand";

	public LoginRegCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        Facade.RegisterProxy(new LoginProxy());
        Facade.RegisterCommand(LoginCommand.Name, typeof(LoginCommand));
        Facade.RegisterCommand(GetPlayerCommand.Name, typeof(GetPlayerCommand));
        Facade.RegisterCommand(PlayerLoginCommand.Name, typeof(PlayerLoginCommand));
		Facade.RegisterCommand(ReconnectCommand.Name, typeof(ReconnectCommand));
		Facade.RegisterProxy (new GetMainViewProxy());
		Facade.RegisterCommand (GetMainViewCommand.Name, typeof(GetMainViewCommand));
		// LoginRandomCommand looks up LoginRandomNameProxy only when it executes, so registering
		// the command before the proxy causes no problem as long as the command is not fired in
		// between.
		Facade.RegisterCommand (LoginRandomCommand.Name, typeof(LoginRandomCommand));
		Facade.RegisterProxy (new LoginRandomNameProxy ());
		Facade.RegisterProxy (new FriendAndRangeProxy());
		Facade.RegisterCommand (FriendAndRangeCommand.Name, typeof(FriendAndRangeCommand));


    }
}
