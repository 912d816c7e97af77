/*
 * Outgoing request keyed module 1, command 2 that names a server and a channel; GetPlayerCommand
 * fills it with server 1 and channel 11, and GetPlayerRes shares its key.
 */
using UnityEngine;





public class GetPlayer : RequestVO {
    private int _serverId;
    private int _channelId;

     
	public GetPlayer()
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


    public int channelId
    {
        get
        {
            return this._channelId;
        }
        set
        {
            this._channelId = value;
        } 
    } 
     public override void SetMsgKey()
     {
         base.module =1;
         base.cmd =2;
     }

}
