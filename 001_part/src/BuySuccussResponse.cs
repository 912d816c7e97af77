/*
 * Response object holding one byte, buyType; SetMsgKey sets module 2 and cmd 10.
 */
using UnityEngine;

public class BuySuccussResponse : ResponseVo {

	private byte mn;

	public byte buyType
	{
		get { return mn;}
		set { mn=value;}
	}
	
	public override void SetMsgKey ()
	{
		module = 2;
		cmd = 10;
	}
}
