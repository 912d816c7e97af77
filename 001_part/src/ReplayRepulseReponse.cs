/// <summary>
/// Response message carrying a receiver id, keyed to module 8 and command 7 through SetMsgKey.
/// </summary>
public class ReplayRepulseReponse : ResponseVo
{
	
	public long reciverId
	{
		get
		{
			return this._reciverId;
		}
		set
		{
			this._reciverId = value;
		}
	}

	
	public override void SetMsgKey()
	{
		this.module = 8;
		this.cmd = 7;
	}

	
	private long _reciverId;
}
