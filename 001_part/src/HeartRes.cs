/*
 * Empty reply that shares module 1, command 0 with the Heart request.
 */
using UnityEngine;

public class HeartRes : ResponseVo
{
    public HeartRes()
	{
		
	}

    public override void SetMsgKey()
    {
        this.module = 1;
        this.cmd = 0;
    }
   
}
