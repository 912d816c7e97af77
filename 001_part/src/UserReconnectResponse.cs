/*
 * Response value object returning a uid and a reconnect id under module 1, command 10.
 * ReConnectTipsMediator stores the reconnect id in UserInfos.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;


public class UserReconnectResponse:ResponseVo
{
	public UserReconnectResponse ():base()
	{
		
	}
	private string _uid;
	private string _reconnectId;
	
	public string uid { get{ return this._uid;} set{this._uid = value;} }
	public string reconnectId { get{ return this._reconnectId; } set{ this._reconnectId = value; } }

	public override void SetMsgKey()
	{ 
		this.module = 1;
		this.cmd = 10;
	}
}
