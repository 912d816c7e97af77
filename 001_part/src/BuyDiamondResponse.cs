/// <summary>
/// Reply to BuyDiamondRequest, keyed module 2, cmd 8. code 200 means tradeNo holds the new order
/// number, which the pay SDK and the trade check use.
/// </summary>
public class BuyDiamondResponse : ResponseVo
{
	private int _code;
	private string _tradeNo;

	public BuyDiamondResponse()
	{
	}

	public int code
	{
		get{ return _code; }
		set{ _code = value; }
	}

	public string tradeNo
	{
		get{ return _tradeNo; }
		set{ _tradeNo = value; }
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 8;
	}
}
