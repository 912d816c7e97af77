/*
 * Network response message that carries a friend id and sets its routing key to module 8, command
 * 8.
 */
using UnityEngine;

public class ApplayPushResponse : ResponseVo
{
    long jy;

    public long friendId
    {
        get { return jy; }
        set { jy = value; }
    }

    public override void SetMsgKey()
    {
        this.module = 8;
        this.cmd = 8;

    }
}
