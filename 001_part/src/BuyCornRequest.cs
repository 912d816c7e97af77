/// <summary>
/// Exchanges diamonds for corn: shopId is the buyCornConfig row. Keyed module 2, cmd 7, shared with
/// BuyCornResponse.
/// </summary>
public class BuyCornRequest : RequestVO
{
	private int _shopId;

	public BuyCornRequest()
	{
	}

	public int shopId
	{
		get{ return _shopId; }
		set{ _shopId = value; }
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 7;
	}
}
