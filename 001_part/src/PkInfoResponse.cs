using System.Collections.Generic;

/// <summary>
/// Opponent of the PK being played, pushed keyed module 9, cmd 5. PKContent keeps it.
/// </summary>
public class PkInfoResponse : ResponseVo
{
	private long _friendId;
	private string _nickName;
	private List<int> _driverId;

	public PkInfoResponse()
	{
	}

	public long friendId
	{
		get{ return _friendId; }
		set{ _friendId = value; }
	}

	public string nickName
	{
		get{ return _nickName; }
		set{ _nickName = value; }
	}

	public List<int> driverId
	{
		get{ return _driverId; }
		set{ _driverId = value; }
	}

	public override void SetMsgKey()
	{
		module = 9;
		cmd = 5;
	}
}
