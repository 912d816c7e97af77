/// <summary>
/// Request holding one mail id; SetMsgKey stamps it with module 9, command 3.
/// </summary>
public class AcceptPkRequest : RequestVO
{
	private long _mailId;
	
	public  AcceptPkRequest()
	{
	}
	
	public long mailId
	{
		get{ return _mailId; }
		set{ _mailId = value; }
	}
	
	public override  void SetMsgKey()
	{
		this.module = 9;
		this.cmd = 3;
	}
}
