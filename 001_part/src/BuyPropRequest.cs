/// <summary>
/// Buys count of the prop propId. Keyed module 3, cmd 2, shared with BuyPropResponse; the bought props
/// arrive in PropChangeResponse (module 3, cmd 3).
/// </summary>
public class BuyPropRequest : RequestVO
{
	private int _propId;
	private int _count;

	public BuyPropRequest()
	{
	}

	public int propId
	{
		get{ return _propId; }
		set{ _propId = value; }
	}

	public int count
	{
		get{ return _count; }
		set{ _count = value; }
	}

	public override void SetMsgKey()
	{
		module = 3;
		cmd = 2;
	}
}
