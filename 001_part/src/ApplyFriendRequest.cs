/*
 * Carries the id of the player to befriend in an outgoing request keyed module 8, command 1, the
 * same pair that ApplyFriendResponse uses.
 */
using UnityEngine;



public class ApplyFriendRequest : RequestVO
{
    private long _friendId;
    public ApplyFriendRequest()
	{
		
	}

    public long friendId
    {
        get
        {
            return this._friendId;
        }
        set
        {
            this._friendId = value;
        } 
    } 

    public override void SetMsgKey()
    {
        base.module = 8;
        base.cmd = 1;
    }

   
}
