/// <summary>
/// Result of an accepted PK, pushed keyed module 9, cmd 2: score is this player's run, the sender
/// fields are the challenger's.
/// </summary>
public class AcceptPkPushResponse : ResponseVo
{
	private int _score;
	private int _senderDriverId;
	private string _senderName;
	private int _senderScore;

	public AcceptPkPushResponse()
	{
	}

	public int score
	{
		get{ return _score; }
		set{ _score = value; }
	}

	public int senderDriverId
	{
		get{ return _senderDriverId; }
		set{ _senderDriverId = value; }
	}

	public string senderName
	{
		get{ return _senderName; }
		set{ _senderName = value; }
	}

	public int senderScore
	{
		get{ return _senderScore; }
		set{ _senderScore = value; }
	}

	public override void SetMsgKey()
	{
		module = 9;
		cmd = 2;
	}
}
