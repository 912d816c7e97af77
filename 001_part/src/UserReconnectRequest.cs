/*
 * Request value object for a reconnect, carrying a platform id, a connection id and a version
 * string, keyed to module 1, command 10. ReconnectCommand fills all three before sending.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;

public class UserReconnectRequest :RequestVO
{
	public UserReconnectRequest ():base()
	{
		
	}
	private int _platformId;
	private string _connectionId;
	private string _version;
	
	public int platformId{
		get{ return this._platformId;  } 
		set { this._platformId = value;  }
	}
	
	public string connectionId {
		get { return this._connectionId; }
		set { this._connectionId = value; }
	}
	
	public string version {
		get { return this._version; }
		set { this._version = value; }
	}
	
	public override void SetMsgKey()
	{
		this.module = 1;
		this.cmd = 10;
	}
}
