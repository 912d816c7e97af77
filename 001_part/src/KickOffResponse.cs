/*
 * Reply for a server kick-out, keyed to the CONNECTION module and DROP_OUT command.
 */
using UnityEngine;

/// <summary>
/// 服务器踢人
/// </summary>
public class KickOffResponse : ResponseVo
{
    public KickOffResponse()
        : base()
    {
    }

    public override void SetMsgKey()
    {
        base.module = (byte)Module.CONNECTION;
        base.cmd = (byte)ConnectionCMD.DROP_OUT;
    }
}
