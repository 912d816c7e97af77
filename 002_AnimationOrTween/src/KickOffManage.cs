/*
 * Holds one shared static flag, isKickOff, which starts false.
 */
using UnityEngine;

public class KickOffManage  {

	public static bool isKickOff = false;
}
