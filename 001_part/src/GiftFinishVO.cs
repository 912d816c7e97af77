/*
 * Data holder for a byte type plus int giftId and state, each kept in a private field.
 */
using UnityEngine;

public class GiftFinishVO
{
	private byte mo;
	public byte type
	{
		get{ return mo;}
		set{ mo=value;}
	}
	private int mp;
	public int giftId
	{
		get{ return mp;}
		set{ mp=value;}
	}
	
	private int mq;
	public int state
	{
		get{ return mq;}
		set{ mq=value;}
	}
}
