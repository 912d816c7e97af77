/*
 * Builds a PlayerLoginReq for server 1 with the player id stored in the UserInfos singleton, logs
 * that id and sends the request through LoginProxy; the notification body is ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerLoginCommand : SimpleCommand {

    public static string Name = "PlayerLoginCommand";
	public PlayerLoginCommand()
	{
		
	}
    public override void Execute(INotification notification)
    {
        LoginProxy loginProxy = Facade.RetrieveProxy(LoginProxy.NAME) as LoginProxy;

        PlayerLoginReq LoginVo = new PlayerLoginReq();
        LoginVo.serverId = 1;
        LoginVo.playerId = UserInfos.GetInstance().playersId;
        GLogger.Log("============================角色登陆ID" + LoginVo.playerId);



        loginProxy.SendPlayerLogin(LoginVo);
    }
}
