/*
 * Empty outgoing request identified only by module 2, command 5.
 */
using UnityEngine;

public class BuyLifeRestartRequest : RequestVO {

	public BuyLifeRestartRequest()
	{
		
	}
    public override void SetMsgKey()
    {
        base.module = 2;
        base.cmd = 5;
    }


}
