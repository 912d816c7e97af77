/*
 * Response keyed by module 2 and command 6 that carries a byte-keyed attribute dictionary.
 * PublicProxy copies keys 1 to 6 onto UserInfos fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAttributeResponse : ResponseVo {

    private Dictionary<byte,int> _dict;
    public PlayerAttributeResponse () {
    }

    public Dictionary<byte,int> dict
    {
        get { return _dict;}
        set { _dict = value;}
    }
    public override void SetMsgKey () {
        module = (byte)2;
        cmd = (byte)6;
    }
}
