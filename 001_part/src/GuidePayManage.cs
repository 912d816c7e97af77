/*
 * Keeps one lazily created shared object of public flags and a SpecialUI value, reachable only
 * through GetInstance because the constructor is private.
 */
using UnityEngine;

public class GuidePayManage {

	private static GuidePayManage instance ;
	public bool isShowGuidePay = false;
	public bool isShowGuidePay_FinishGame = false;
	public bool isPay = false;
	public bool isOriginalRole = false;
	public bool isOriginalCar = false;
	public bool isUpgradeRole = false;
	public bool isUpgradeCar =false;
	public SpecialUI specialUI = SpecialUI.None;

	private GuidePayManage ()
	{
		
	}

	public static GuidePayManage GetInstance ()
	{
		// Creation here takes no lock.
		if (instance == null) {
			instance = new GuidePayManage ();
		}
		return instance;
	}
}
