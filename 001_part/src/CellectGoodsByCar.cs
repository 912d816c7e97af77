/*
 * Handles the car's trigger contacts with collectibles. Each pickup tag plays a sound, counts
 * toward the acceleration button's skill, shows smoke, adds the item's score to currentScore and
 * destroys the item. Objects on the Prop layer run their prop effect and the extra-prop check
 * instead. Nothing is collected while CarConfig.isStopEatCorn is set. References are gathered in
 * Awake and Start, so contacts rely on both having run.
 */
using UnityEngine;
/// <summary>
/// 车碰到玉米发生的事件放到这个类处理
/// </summary>
public class CellectGoodsByCar : MonoBehaviour {
	private GameObject smokeGb;
	private InitSmokePosition smoke;
	private BtcAcc btnAcc;
	private ExtraProp extra;
	void Awake () {
		Init();
	}

	void Init()
	{
		GetCommponent getCommonent = GetComponent<GetCommponent> ();
		// The first default object of GetCommponent is the smoke object; Start reads its
		// InitSmokePosition.
		smokeGb = getCommonent.defaultGameObject [0];
	}
	void Start () {
		smoke = smokeGb.GetComponent<InitSmokePosition> ();
		btnAcc = GameObject.FindGameObjectWithTag ("BtnAcc").GetComponent<BtcAcc>();
		extra = GameObject.FindGameObjectWithTag ("ExtraProp").GetComponent<ExtraProp> ();

	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject temp_gameObject = coll.gameObject;

		if (CarConfig.GetInstance().isStopEatCorn) {
			return;
		}
		EatCorn (temp_gameObject);

		// This check is separate from EatCorn, so an object on the Prop layer that also carries a
		// pickup tag goes through both paths.
		if (temp_gameObject.layer == LayerMask.NameToLayer("Prop"))
		{
			PlayMusicEffect();
 			AwardProp (temp_gameObject);
		}
	}

	private void AwardProp(GameObject tempGameObject)
	{
		// The effect runs and the extra-prop status is checked with this prop's id before
		// DestroySelf removes it.
		AwardPropInGame awardProp = tempGameObject.GetComponent<AwardPropInGame>();
		//释放道具功能
		awardProp.ReleasePropFunction();
		//检测特殊道具状态
		extra.CheckExtraPropStatus(awardProp.GetPropId());
		awardProp.DestroySelf();
		
	}
	private void EatCorn(GameObject tempGameObject)
	{
		if (tempGameObject.CompareTag("Apple")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject); 
		}
		if (tempGameObject.CompareTag("Banana")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject); 
		}
		if (tempGameObject.CompareTag("ColorCorn")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject); 
		}
		if (tempGameObject.CompareTag("CommonCorn")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject); 
		}
		if (tempGameObject.CompareTag("CornHeaps")) 
		{ 
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject); 
		}
		if (tempGameObject.CompareTag("FlyStar")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
			// FlyStar also takes a HeadScore label from ItemPool, places it under GameUIRoot at
			// the star's x and y with z=10, and shows the same score that CarHitSingleCorn adds.
			GameObject tempFlyStar = NGUITools.AddToChild(GameObject.FindGameObjectWithTag ("GameUIRoot"), ItemPool.GetInstance().GetItem("HeadScore"));
			tempFlyStar.transform.position = new Vector3(tempGameObject.transform.position.x, tempGameObject.transform.position.y, 10f);
			HeadScore  headScore = tempFlyStar.transform.GetComponent<HeadScore>();
			headScore.SetLabel (tempGameObject.GetComponent<CellectGoods>().GetCornScore());
		}
		if (tempGameObject.CompareTag("Watermelon")) 
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
	}
	private void PlayMusicEffect()
	{
		AudioMngr.GetInstance().PlayCellectEffect("GameEffect/cellectGoods");
	}
	private void CarHitSingleCorn(GameObject tempGameObject)
	{
		btnAcc.IncreseCornNumToReleaseSkill();
		smoke.ShowSmoke();
		CellectGoods cellectGood = tempGameObject.GetComponent<CellectGoods>();
		// The score is read from the item's CellectGoods before DestroySelf is called on it.
		UserInfos.GetInstance().currentScore += cellectGood.GetCornScore();
		cellectGood.DestroySelf();
	}
}
