/// <summary>
/// Reply to BuyCornRequest, keyed module 2, cmd 7. Only status is read: 207 no such item, 208 not
/// enough diamonds. The new balances come in PlayerAttributeResponse.
/// </summary>
public class BuyCornResponse : ResponseVo
{
	public BuyCornResponse()
	{
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 7;
	}
}
