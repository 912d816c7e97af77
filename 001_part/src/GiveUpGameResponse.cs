/*
 * Empty reply that shares module 2, command 9 with GiveUpGameRequest.
 */
using UnityEngine;

public class GiveUpGameResponse : ResponseVo
{
    public GiveUpGameResponse()
    {

    }
    public override void SetMsgKey()
    {
        this.module = 2;
        this.cmd = 9;
    }
}
