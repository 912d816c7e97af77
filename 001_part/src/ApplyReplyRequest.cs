/*
 * Request value object carrying a mail id and a reply state byte. SetMsgKey tags it with module 8,
 * command 5.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;


/// <summary>
/// 申请好友回复请求
/// </summary>
public class ApplyReplyRequest:RequestVO
{
	public ApplyReplyRequest ():base()
	{
		
	}
	
	private long _mailId;
	private byte _state;
	
	public long mailId{ get{ return this._mailId; }set{ this._mailId = value; } }
	public byte state{ get{ return this._state; }set{ this._state = value; } }
	
	/// <summary>
	/// This is the same module and command pair that ApplyReplyResponse sets, so the reply comes
	/// back under one key.
	/// </summary>
	public override void SetMsgKey()
	{
		this.module = 8;
		this.cmd = 5;
	}
}
