/*
 * Request that names a friend by friendId, keyed by module 9 and command 1. LikeCommand passes it
 * to FriendProxy.SendLikeInfo.
 */
using UnityEngine;

public class StartWorshipRequest : RequestVO
{
    private long _friendId;//记录希望好友对方Id
    public StartWorshipRequest() 
    {
    }
    public long friendId
    {
        get{ return _friendId;}
        set{ _friendId = value;}
    }
    public override void SetMsgKey ()
    {
        module = (byte)9;
        cmd = (byte)1;
    }
}
