/*
 * Response value object holding a current count, a maximum count and a state byte, keyed to module
 * 9, command 4.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using System.Net.Sockets;

public class PkCountResponse : ResponseVo
{
	public PkCountResponse():base(){
		
	}
	
	private int _curCount;
	private int _maxCount;
	private byte _state;
	
	public int curCount{ get{ return this._curCount; } set{ this._curCount = value; } }
	public int maxCount{ get{ return this._maxCount; } set{ this._maxCount = value; } }
	public byte state{ get{ return this._state; } set{ this._state = value; } }
	
	public override void SetMsgKey()
	{ 
		this.module = 9;
		this.cmd = 4;
	}
}
