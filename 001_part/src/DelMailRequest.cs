/*
 * Request message holding one mail id; SetMsgKey tags it with module 7 and command 4.
 */
using UnityEngine;

public class DelMailRequest : RequestVO {
    private long _mailId;

    #region external
    public long mailId
    {
        get { return _mailId; }
        set { _mailId = value; }
    }
    #endregion
    public override void SetMsgKey()
    {
        module = 7;
        cmd = 4;
    }
}
