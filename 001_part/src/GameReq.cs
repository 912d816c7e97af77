/*
 * Empty outgoing request keyed module 2, command 3, answered by GameRes.
 */
using UnityEngine;

public class GameReq : RequestVO {

	public GameReq()
	{
		
	}
    public override void SetMsgKey()
    {
        base.module = 2;
        base.cmd = 3;
    }


}
