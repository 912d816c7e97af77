/*
 * Empty request keyed module 1, command 0, sent by HeartProxy.SendHeart.
 */
using UnityEngine;



public class Heart : RequestVO
{
    public Heart()
    {

    }
    public override void SetMsgKey()
    {
        base.module = 1;
        base.cmd = 0;
    }
   
}
