using System.Collections.Generic;

/// <summary>
/// Content of one mail, keyed module 7, cmd 1. type is a Mail_type value and list the attached props.
/// </summary>
public class MailInfoResponse : ResponseVo
{
	private long _mailId;
	private byte _type;
	private string _description;
	private List<PropVO> _list;

	public MailInfoResponse()
	{
	}

	public long mailId
	{
		get{ return _mailId; }
		set{ _mailId = value; }
	}

	public byte type
	{
		get{ return _type; }
		set{ _type = value; }
	}

	public string description
	{
		get{ return _description; }
		set{ _description = value; }
	}

	public List<PropVO> list
	{
		get{ return _list; }
		set{ _list = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 1;
	}
}
