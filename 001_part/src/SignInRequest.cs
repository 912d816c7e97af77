
/// <summary>
/// Sign-in request with no body; SetMsgKey sets its message key to module 14, command 1.
/// </summary>
public class SignInRequest : RequestVO 
{	
    public SignInRequest():base()
	{  
	}

	public override void SetMsgKey()
	{
		module = (byte)14;
		cmd = (byte)1;
	}
}
