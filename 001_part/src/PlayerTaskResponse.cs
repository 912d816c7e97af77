/*
 * Two task response shapes under module 6: command 0 carries taskId, curNum and state, and command
 * 1 only taskId and state. PlayerTaskProxy pairs the command 1 type with its handler.
 */
using System.Net.Sockets;
using LitJson;



public  class PlayerTaskResponse:ResponseVo
{
	private int _taskId;
	private int _curNum;
	private int _state;
	
	public  PlayerTaskResponse()
	{
	}
	
	public int taskId
	{
		get{ return _taskId; }
		set{ _taskId = value; }
	}
	
	public int curNum
	{
		get{ return _curNum; }
		set{ _curNum = value; }
	}
	
	public int state
	{
		get{ return _state; }
		set{ _state = value; }
	}
		
	public override void SetMsgKey()
	{
		module = 6;
		cmd = 0;
	}
	
}























/// <summary>
/// Same fields as PlayerTaskResponse minus curNum; the two classes share no base beyond ResponseVo.
/// </summary>
public  class PlayerTaskResponse0:ResponseVo
{
	private int _taskId;
	private int _state;
	
	public  PlayerTaskResponse0()
	{
	}
	
	public int taskId
	{
		get{ return _taskId; }
		set{ _taskId = value; }
	}

	
	public int state
	{
		get{ return _state; }
		set{ _state = value; }
	}
	
	public override void SetMsgKey()
	{
		module = 6;
		cmd = 1;
	}
	
}
