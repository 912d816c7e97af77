/// <summary>
/// Reply to BuyPropRequest, keyed module 3, cmd 2. Only status is read: 302 already owned, 303 not
/// enough diamonds, 305 not enough corn.
/// </summary>
public class BuyPropResponse : ResponseVo
{
	public BuyPropResponse()
	{
	}

	public override void SetMsgKey()
	{
		module = 3;
		cmd = 2;
	}
}
