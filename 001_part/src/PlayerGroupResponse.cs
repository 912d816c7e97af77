/*
 * Response value object carrying the player's current group number under module 4, command 2.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;

public class PlayerGroupResponse : ResponseVo {

	public PlayerGroupResponse():base()
	{
		
	}
	
	private int _curGroup;
	
	public int curGroup{get{ return this._curGroup;}set{this._curGroup = value;}}
	
	public override void SetMsgKey()
	{ 
		this.module = 4;
		this.cmd = 2;
	}
}
