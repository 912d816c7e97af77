/*
 * Request value object carrying the id of the friend to remove. It is keyed to module 8, command
 * 4, the same pair DelFriendResponse uses.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;

public class DelFriendRequest:RequestVO
{
	public DelFriendRequest ():base()
	{
		
	}
	
	private long _friendId;
	
	public long friendId { get{ return this._friendId;} set{this._friendId = value;} }
	
	public override void SetMsgKey()
	{
		base.module = 8;
		base.cmd = 4;
	}
}
