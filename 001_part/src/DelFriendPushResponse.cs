/*
 * Response message holding one friend id; SetMsgKey tags it with module 8 and command 6.
 */
using UnityEngine;

public class DelFriendPushResponse : ResponseVo
{

    private long _friendId;
    #region external
    public long friendId
    {
        get { return _friendId; }
        set { _friendId = value; }
    }
    #endregion

    public override void SetMsgKey()
    {
        this.module = 8;
        this.cmd = 6;
    }
}
