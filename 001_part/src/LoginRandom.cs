/// <summary>
/// Creates the player with the chosen nickName. Keyed module 2, cmd 0, shared with LoginRandomRes.
/// </summary>
public class LoginRandom : RequestVO
{
	private int _platformId;
	private int _serverId;
	private string _nickName;

	public LoginRandom()
	{
	}

	public int platformId
	{
		get{ return _platformId; }
		set{ _platformId = value; }
	}

	public int serverId
	{
		get{ return _serverId; }
		set{ _serverId = value; }
	}

	public string nickName
	{
		get{ return _nickName; }
		set{ _nickName = value; }
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 0;
	}
}
