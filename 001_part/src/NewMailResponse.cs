/// <summary>
/// Push of a new mail, keyed module 7, cmd 5.
/// </summary>
public class NewMailResponse : ResponseVo
{
	private PlayerMailVO _playerMailVO;

	public NewMailResponse()
	{
	}

	public PlayerMailVO playerMailVO
	{
		get{ return _playerMailVO; }
		set{ _playerMailVO = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 5;
	}
}
