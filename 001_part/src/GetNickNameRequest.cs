/*
 * Request that carries a nickname string in info and is keyed by module 8 and command 0.
 * FindFriendCommand passes it to FriendProxy.SendFindFriend.
 */
using UnityEngine;

public class GetNickNameRequest : RequestVO
{
    private string _info;//记录请求好友的Nickname

    public GetNickNameRequest() 
    {
    }

    public string info 
    {
        get{ return _info;}
        set
        {
            _info = value;
        }
    }
    public override void SetMsgKey ()
    {
        module = (byte)8;
        cmd = (byte)0;
    }
}
