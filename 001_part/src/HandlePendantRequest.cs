using System.Collections.Generic;

/// <summary>
/// Sets the equipped pendants (buffs) to propIdList. Keyed module 3, cmd 4, shared with
/// HandlePendantResponse.
/// </summary>
public class HandlePendantRequest : RequestVO
{
	private List<int> _propIdList;

	public HandlePendantRequest()
	{
	}

	public List<int> propIdList
	{
		get{ return _propIdList; }
		set{ _propIdList = value; }
	}

	public override void SetMsgKey()
	{
		module = 3;
		cmd = 4;
	}
}
