/// <summary>
/// Holds an outgoing message's module and cmd numbers with its raw body bytes.
/// </summary>
public class Request{
	
	public int module;
	public int cmd;
	public byte[] body ;
	
	public Request(int _module, int _cmd,byte[] _body){
		module = _module;
		cmd = _cmd;
		body = _body;
	}
}
