/*
 * Holds resource folder prefixes for icon loading and two tip key strings as shared constants.
 */
using UnityEngine;

public class TextureConfig  {

	public const string CellectGoods = "Icon/CellectIcon/";
	public const string EnemyIcon = "Icon/EnemyIcon/";
	public const string ObstacleIcon = "Icon/ObstacleIcon/";
	public const string startFlyCarTip = "startFlyCarTip";
	public const string deathFlyCarTip = "deathFlyCarTip";
}
