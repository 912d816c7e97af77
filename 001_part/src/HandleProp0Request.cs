/// <summary>
/// Equips a prop: handleType 1 (Prop.Handle_Type.HANDLE_SET) sets propId as the equipped item. Keyed
/// module 3, cmd 1, shared with HandleProp0Response.
/// </summary>
public class HandleProp0Request : RequestVO
{
	private int _propId;
	private byte _handleType;

	public HandleProp0Request()
	{
	}

	public int propId
	{
		get{ return _propId; }
		set{ _propId = value; }
	}

	public byte handleType
	{
		get{ return _handleType; }
		set{ _handleType = value; }
	}

	public override void SetMsgKey()
	{
		module = 3;
		cmd = 1;
	}
}
