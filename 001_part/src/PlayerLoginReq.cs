/*
 * Request keyed module 2, command 1 that pairs a server id with a long player id;
 * PlayerLoginCommand fills them with 1 and the id held by UserInfos.
 */
using UnityEngine;



public class PlayerLoginReq : RequestVO {
    private int _serverId;
    private long _playerId;

	public PlayerLoginReq()
	{
		
	}
     public int serverId
    {
        get
        {
            return this._serverId;
        }
        set
        {
            this._serverId = value;
        } 
    } 


     public long playerId
     {
        get
        {
            return this._playerId;
        }
        set
        {
            this._playerId = value;
        } 
    }
     public override void SetMsgKey()
     {
         base.module =2;
         base.cmd =1;
     }

}
