/*
 * Response value object holding a friend id, a sender name and a reply state byte. It is keyed to
 * module 8, command 5, the pair ApplyReplyRequest also uses.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;

public class ApplyReplyResponse:ResponseVo
{
	public ApplyReplyResponse():base(){
		
	}
	
	private long _friendId;
	private string _sendName;
	private byte _replayState;
	
	public long friendId { get{ return this._friendId; } set{ this._friendId = value; } }
	public string sendName{ get{ return this._sendName; } set{ this._sendName = value; } }
	public byte replayState { get{ return this._replayState; } set{ this._replayState = value; } }
	
	/// <summary>
	/// Only the inherited module and cmd fields are assigned; the data fields stay at their
	/// defaults until set.
	/// </summary>
	public override void SetMsgKey()
	{ 
		this.module = 8;
		this.cmd = 5;
	}
}
