/*
 * Data holders for a friend list entry and a mail summary; the byte fields hold small flag and
 * status values.
 */
using UnityEngine;

public class PlayerFriendVO {

	public long friendId { get; set;}

	public byte hasPK { get; set;}

	public byte hasWorship { get; set;}
	
	public System.Collections.Generic.List<int> driverId { get; set;}

	public string nickName { get; set;}

	public int scoreMax { get; set;}

}

public class PlayerMailVO {

	public byte type { get; set;}

	public long mailId { get; set;}

	public string title { get; set;}

	public byte hasProps { get; set;}

	public byte readStatus { get; set;}

}
