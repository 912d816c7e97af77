/*
 * Reply keyed module 1, command 2, the same pair as GetPlayer, carrying a single player id.
 */
using UnityEngine;
public class GetPlayerRes : ResponseVo {
    private long _playerId;

	public GetPlayerRes()
	{
		
	}

     

    public long playerId
    {
        get { return _playerId; }
        set { this._playerId = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 1;
        this.cmd = 2;
    }

 }
