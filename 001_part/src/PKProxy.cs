/*
 * Passes an AcceptPkRequest to the base Send; AcceptPkCommand is its caller here.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PKProxy : BaseProxy{	
	public static string NAME = "PKProxy";
	
	public PKProxy() : base(NAME)
	{
	}
	
	public void SendPKInfo(AcceptPkRequest PKInfoVo)
	{
		this.Send(PKInfoVo);
	}		
}
