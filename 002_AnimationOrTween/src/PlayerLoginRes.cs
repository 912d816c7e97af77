/*
 * Login response fields for the player; SetMsgKey assigns the inherited module and cmd values 2
 * and 1 for this response type.
 */
using UnityEngine;

public class PlayerLoginRes  : ResponseVo
{
		public override void SetMsgKey ()
		{
				module = 2;
				cmd = 1;
		}

		// response
		public long playerId { get; set;}
		
		public string nickName { get; set;}
		
		public int corns { get; set;}

		public int diamonds { get; set;}

		public int scoreMax { get; set;}

		public int distanceMax { get; set;}
}
