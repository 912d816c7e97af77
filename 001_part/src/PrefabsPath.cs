/*
 * String constants for prefab locations, all under Prefab/. DeathCar alone ends with a slash, so
 * it is a folder prefix rather than a full path.
 */
using UnityEngine;

public class PrefabsPath  {

	public const string RunCar = "Prefab/Car/RunCar";
	public const string DeathCar = "Prefab/DeathCar/";
	public const string RelifeEffect = "Prefab/Effect/RelifeEffect";
	public const string Ghost = "Prefab/Effect/Ghost";

	//新手引导 
	public const string GuidePaying = "Prefab/Game/GuidePaying";

	//游戏内部小贴士
	public const string NewGuide_GameTips = "Prefab/GameTip/GameTips";
    public const string Guide_InGameScene = "Prefab/GameGuide/GuideInGameScene";

	public const string QuitGame = "Prefab/QuitGame/QuitGame";

	public const string PayUI = "Prefab/Pay/PayUI";
	public const string ChinaMobilePayUI = "Prefab/Pay/ChinaMobilePay";
}
