/*
 * Request keyed module 2, command 6 that carries a single byte code.
 */
using UnityEngine;

public class PlayerAttributeRequest : RequestVO
{
    private byte _code;
    public PlayerAttributeRequest()
    {
        
    }

    public byte code
    {
        get { return _code; }
        set { this._code = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 2;
        this.cmd = 6;
    }

}
