/*
 * Builds a LoginRandom request with platform 0, server 1 and the nickname taken from the
 * notification body as a string, then sends it through LoginRandomNameProxy; a non-string body
 * leaves the nickname null.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class LoginRandomCommand : SimpleCommand{

	public static string Name="LoginRandomCommand";
	public LoginRandomCommand()
	{
		
	}

	public override void Execute (INotification notification)
	{
		LoginRandomNameProxy loginRanNameProx= Facade.RetrieveProxy (LoginRandomNameProxy.NAME) as LoginRandomNameProxy;
		LoginRandom loginRanVo = new LoginRandom ();
		loginRanVo.platformId = 0;
		loginRanVo.serverId=1;
		loginRanVo.nickName = notification.Body as string;

		loginRanNameProx.SendLogin (loginRanVo);
	}
}
