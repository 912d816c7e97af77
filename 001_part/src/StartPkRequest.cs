/*
 * Request that names a PK opponent by friendId and is keyed by module 9 and command 0. PKCommand
 * passes it to FriendProxy.SendPKInfo.
 */
using UnityEngine;

public class StartPkRequest : RequestVO
{
    private long _friendId;//记录PK对方Id
    public StartPkRequest() 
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
        cmd = (byte)0;
    }
}
