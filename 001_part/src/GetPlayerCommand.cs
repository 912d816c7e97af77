/*
 * Builds a GetPlayer request with fixed server 1 and channel 11, ignores the notification body,
 * and sends the request through the registered LoginProxy.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetPlayerCommand : SimpleCommand {

    public static string Name = "GetPlayerCommand";
	public GetPlayerCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        LoginProxy loginProxy = Facade.RetrieveProxy(LoginProxy.NAME) as LoginProxy;


        GetPlayer LoginVo= new GetPlayer();
        LoginVo.serverId=1;
        LoginVo.channelId = 11;

        loginProxy.SendGetPlayer(LoginVo);
    }
}
