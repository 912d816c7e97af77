/// <summary>
/// Asks the server for a payment order. buyType 0 diamonds, 1 goods, 2 great gift bag; payPlatform is a
/// BaseSDKPlatform.SDK_TYPE_* value. Keyed module 2, cmd 8, shared with BuyDiamondResponse.
/// </summary>
public class BuyDiamondRequest : RequestVO
{
	private int _shopId;
	private byte _buyType;
	private int _payPlatform;
	private int _serverId;

	public BuyDiamondRequest()
	{
	}

	public int shopId
	{
		get{ return _shopId; }
		set{ _shopId = value; }
	}

	public byte buyType
	{
		get{ return _buyType; }
		set{ _buyType = value; }
	}

	public int payPlatform
	{
		get{ return _payPlatform; }
		set{ _payPlatform = value; }
	}

	public int serverId
	{
		get{ return _serverId; }
		set{ _serverId = value; }
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 8;
	}
}
