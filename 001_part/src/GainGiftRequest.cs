/// <summary>
/// Claims the attachments of one mail. Keyed module 7, cmd 2, shared with GainGiftResponse.
/// </summary>
public class GainGiftRequest : RequestVO
{
	private long _mailId;

	public GainGiftRequest()
	{
	}

	public long mailId
	{
		get{ return _mailId; }
		set{ _mailId = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 2;
	}
}
