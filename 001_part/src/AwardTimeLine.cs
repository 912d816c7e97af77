/*
 * Fills an NGUI progress bar toward a bonus level and switches the run into it. Other code calls
 * AddDistanceToAwardLevel to raise the bar. Update checks it each frame, and once the bar is full
 * and no blocking car or user state is set, it spawns the entry animation, sets the shared
 * singleton flags, moves the bonus level and the car, and empties the bar.
 */
using UnityEngine;

/// <summary>
/// Award time line.
/// </summary>
public class AwardTimeLine : MonoBehaviour {

	private UISlider slider;
	
	private UILabel percent;
	
	private CarControlor carControl;
	
	private GameObject awardLevel;

	private BgController bgController;
	
	// Use this for initialization
	void Awake () {
		Init ();
	}
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init()
	{
		var getCommpent = GetComponent<GetCommponent> ();
		slider = getCommpent.GetDefaultGB<UISlider>(0);
		percent = getCommpent.GetDefaultGB<UILabel>(1);
	}
	
	// Use this for initialization
	void Start () {
		carControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarControlor> ();
		awardLevel = GameObject.FindGameObjectWithTag ("AwardLevel");
		bgController = GameObject.FindGameObjectWithTag ("BackgroundCamera").transform.GetComponent<BgController>();
		slider.value = 0;
		percent.text = "0%";
	}
	
	// Update is called once per frame
	void Update () {

		//进入额外关卡
		if (slider.value >= 1 && !CarConfig.GetInstance ().awardLevel &&
			!CarConfig.GetInstance ().isFlying && !UserInfos.GetInstance().isDropCliff && !UserInfos.GetInstance().isHitGameOver &&
			!CarConfig.GetInstance().isDeath && !CarConfig.GetInstance().isHittingObstacleOrEnemy) 
		{
			//enter awardlevel animation
			var awardEnterAnimPrefab = Resources.Load("Prefab/AwardLevelAnim/AwardEnterAnim") as GameObject;
			var awardEnterAnim = NGUITools.AddChild(GameObject.FindGameObjectWithTag("Root"), awardEnterAnimPrefab);
			GameController.instance.DontShowMouse();
			carControl.CanHitObstacleAndEnemy(false);
			UserInfos.GetInstance().canNotJumpWhenAwardLevel = true;
			TaskConfig.GetInstance ().SetTaskDict (15, 1);
			// This flag, together with resetting the bar below, keeps the entry block from running
			// again on later frames.
			CarConfig.GetInstance ().awardLevel = true;
			bgController.IsAwardLevel(true);
			AchievementConfig.GetInstance().SetDict(16,1);
			awardLevel.AddComponent<AwardLevelParent> ();
			awardLevel.GetComponent<AwardLevelParent> ().GameAuto ();
			carControl.GoToAwardLevel ();
			// The bonus level is placed 5 units ahead of the car, then the car 1 unit past it at
			// height 9. For example, a car at x = 100 puts the level at 105 and the car at 106.
			awardLevel.transform.position = new Vector3(carControl.transform.position.x + 5,-0.87f,10);
			carControl.transform.position = new Vector3(awardLevel.transform.position.x + 1,9,carControl.transform.position.z);
			slider.value = 0;
			percent.text = "0%";
		}
	}
	
	/// <summary>
	/// Adds the distance to award level.
	/// </summary>
	public void AddDistanceToAwardLevel()
	{
		// Each call adds 1/1600 of the bar, so 1600 calls fill it. The label truncates, so a value
		// of 0.4995 shows 49%.
		slider.value += 0.000625f;
		percent.text = string.Format("{0}{1}",(int)(slider.value * 100),"%");
	}
	
	/// <summary>
	/// Cleans the increase value.
	/// </summary>
	public void CleanIncreaseValue()
	{
		slider.value = 0;
		percent.text = string.Format("{0}{1}",(int)(slider.value * 100),"%");
	}
}
