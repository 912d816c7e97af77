/*
 * Response value object returning a friend id under module 8, command 4, which matches the key
 * DelFriendRequest sets.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;


public class DelFriendResponse:ResponseVo
{
	public DelFriendResponse ():base()
	{
	}
	private long _friendId;
	
	public long friendId { get{ return this._friendId;} set{this._friendId = value;} }
	
	public override void SetMsgKey()
	{ 
		this.module = 8;
		this.cmd = 4;
	}
}
