using System.Collections.Generic;

/// <summary>
/// Mails removed on the server, keyed module 7, cmd 4 like DelMailRequest. It is also pushed when old
/// mails expire.
/// </summary>
public class DelMailResponse : ResponseVo
{
	private List<long> _mailIdList;

	public DelMailResponse()
	{
	}

	public List<long> mailIdList
	{
		get{ return _mailIdList; }
		set{ _mailIdList = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 4;
	}
}
