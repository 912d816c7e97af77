using UnityEngine;

/// <summary>
/// A body-less Response keeps body null, which is how processMessage chooses a blank instance over
/// deserialization.
/// </summary>
public class Response{
	
	public int module;
	public int cmd;
	public short statuseCode;
	public byte[] body;
	
	/**
	 * 有body
	 * @param _module
	 * @param _cmd
	 * @param _statuseCode
	 * @param _body
	 */
	public Response(int _module, int _cmd, short _statuseCode, byte[] _body){
		module = _module;
		cmd = _cmd;
		statuseCode = _statuseCode;
		body = _body;
	}
	/**
	 * 不包含body
	 * @param _module
	 * @param _cmd
	 * @param _statuseCode
	 */
	public Response(int _module, int _cmd, short _statuseCode){
		module = _module;
		cmd = _cmd;
		statuseCode = _statuseCode;
	}
	
	/// <summary>
	/// For example, module 3 with cmd 7 gives "3_7". Registered types and callbacks are matched on
	/// this string.
	/// </summary>
	public string  GetKey(){
		return module + "_" + cmd;
	}
}
