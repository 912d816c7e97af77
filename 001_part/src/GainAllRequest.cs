/// <summary>
/// Claims the attachments of every mail of one type (0 system, 1 friend). Keyed module 7, cmd 3,
/// shared with GainAllResponse.
/// </summary>
public class GainAllRequest : RequestVO
{
	private byte _type;

	public GainAllRequest()
	{
	}

	public byte type
	{
		get{ return _type; }
		set{ _type = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 3;
	}
}
