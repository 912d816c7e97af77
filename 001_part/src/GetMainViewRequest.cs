/// <summary>
/// Main-screen request keyed module 2, cmd 2, shared with GetMainViewResponse. It has no fields.
/// </summary>
public class GetMainViewRequest : RequestVO
{
	public GetMainViewRequest()
	{
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 2;
	}
}
