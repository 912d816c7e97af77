/*
 * Reply keyed module 2, command 0 that carries a single player id.
 */
using UnityEngine;
public class LoginRandomRes : ResponseVo {
    private long _playerId;

	public LoginRandomRes()
	{
		
	}

    public long playerId
    {
        get		{ 	return _playerId; 	}
        set		{ 	this._playerId = value; 	}
    }
	public override void SetMsgKey()
	{
		this.module = 2;
		this.cmd = 0;
	}
}
