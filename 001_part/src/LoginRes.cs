/*
 * Reply keyed module 1, command 1 that answers the Login request with a uid and a reconnect id,
 * both strings.
 */
using UnityEngine;
 
public class LoginRes : ResponseVo {
    private string _uid;
    private string _reconnectId;

	public LoginRes()
	{
		
	}

    public string uid
    {
        get { return _uid; }
        set { this._uid = value; }
    }

    public string reconnectId
    {
        get { return _reconnectId; }
        set { this._reconnectId = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 1;
        this.cmd = 1;
    }

}
