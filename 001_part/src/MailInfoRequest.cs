/// <summary>
/// Opens one mail, which the server then marks as read. Keyed module 7, cmd 1, shared with
/// MailInfoResponse.
/// </summary>
public class MailInfoRequest : RequestVO
{
	private long _mailId;

	public MailInfoRequest()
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
		cmd = 1;
	}
}
