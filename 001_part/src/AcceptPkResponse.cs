/// <summary>
/// Response with no fields of its own; SetMsgKey sets module 9, command 3.
/// </summary>
public class AcceptPkResponse:ResponseVo
{
	public AcceptPkResponse(){
		
	}
	
	public override  void SetMsgKey()
	{
		module = 9;
		cmd = 3;
	}
}
