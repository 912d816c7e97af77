/*
 * Handles what the flying car's collector trigger touches. Items tagged Apple, Banana, ColorCorn,
 * CommonCorn, CornHeaps, FlyStar or Watermelon add their CellectGoods score to
 * UserInfos.currentScore, count toward the BtcAcc skill, show smoke and fly to the Cornposition
 * target. Objects on the Prop layer apply their prop and notify ExtraProp, and obstacles and
 * enemies get their award or destruction call. Awake fills references from GetCommponent slots 0
 * to 2 and from this object's own components, and Start finds scene objects by tag, so both must
 * run before a trigger arrives.
 */
using UnityEngine;

//驾驶火箭时，撞击到金币
public class FlyCarSpeed : MonoBehaviour {

    public GameObject Cornposition;
    private Transform cornPositionTransform;

    public IncreaseStopBossNum increaseStopBossNum;

    private GameObject smokeGb;
    private InitSmokePosition smoke;

    public GameObject strawAnim;
    private SpriteRenderer carFlySprite;
    private Animator carFlyAnim;
    private BoxCollider2D absorbCorn;

    private Transform myTransform;

    private CarControlor carControlor;

    private ExtraProp extra;

    private BtcAcc btnAcc;

	void Awake()
	{
		Init ();
	}

	void Init()
	{
		GetCommponent mGetCommponent = GetComponent<GetCommponent> ();
		// Slots 0, 1 and 2 of defaultGameObject must hold the coin target, the smoke object and
		// the straw animation, in that order.
		Cornposition = mGetCommponent.defaultGameObject [0];
		smokeGb = mGetCommponent.defaultGameObject [1];
		strawAnim = mGetCommponent.defaultGameObject [2];

		carFlySprite = gameObject.GetComponent<SpriteRenderer> ();
		carFlyAnim = gameObject.GetComponent<Animator> ();
		absorbCorn = gameObject.GetComponent<BoxCollider2D> ();
	}

    void Start()
    {
        btnAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        myTransform = transform;
        extra = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
        smoke = smokeGb.GetComponent<InitSmokePosition>();
        carControlor = myTransform.parent.gameObject.GetComponent<CarControlor>();
        cornPositionTransform = Cornposition.transform;
    }

    //伸出吸金币管子
    public void ShowCarFlyAnim(bool isShow)
    {
        // The sprite, animator, straw and box collider all follow the same flag. With isShow false
        // the box collider is off, so it raises no collection triggers while the flying look is
        // hidden.
        carFlySprite.enabled = isShow;
        carFlyAnim.enabled = isShow;
        strawAnim.SetActive(isShow);

        if (isShow)
        {
            absorbCorn.enabled=true;
        }
        else
        {
            absorbCorn.enabled=isShow;
        }
    }

    //吸收金币、道具，触碰障碍物和敌人
    void OnTriggerEnter2D(Collider2D coll)
    {
		GameObject tempGameObject=coll.gameObject;
		
		// Each tag has its own if rather than an else-if, so every case is tested for each object;
		// all collectible tags go through the same sound and collection path.
		if(tempGameObject.CompareTag("Apple"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
		
		if(tempGameObject.CompareTag("Banana"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
		
		if(tempGameObject.CompareTag("ColorCorn"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
		
		if(tempGameObject.CompareTag("CommonCorn"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
		
		if(tempGameObject.CompareTag("CornHeaps"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}
		
        if (tempGameObject.CompareTag("FlyStar"))
        {
            PlayMusicEffect();
            CarHitSingleCorn(tempGameObject);

            // A FlyStar also spawns a HeadScore label under the GameUIRoot object. The label is
            // placed at the star's x and y with z set to 10 and shows the same score that was just
            // added.
            GameObject tempHeadScore = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"), ItemPool.GetInstance().GetItem("HeadScore"));
            tempHeadScore.transform.position = new Vector3(coll.transform.position.x, coll.transform.position.y, 10);
            HeadScore headScore = tempHeadScore.transform.GetComponent<HeadScore>();
            headScore.SetLabel(tempGameObject.GetComponent<CellectGoods>().GetCornScore());
        }
		
		if(tempGameObject.CompareTag("Watermelon"))
		{
			PlayMusicEffect();
			CarHitSingleCorn(tempGameObject);
		}

		// Props are picked out by the layer named Prop rather than by tag.
		if (tempGameObject.layer == LayerMask.NameToLayer ("Prop")) 
		{
			PlayMusicEffect();
			AwardProp(tempGameObject);
		}

		if (tempGameObject.CompareTag ("GetScoreObstacle")) {
			
			GetScoreObstacle mGetScoreObstacle=tempGameObject.GetComponent<GetScoreObstacle>();
			mGetScoreObstacle.ShowAward ();
		}

		if (tempGameObject.CompareTag ("DeathObstacle")) {
			
			tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward ();
		}
		
		if (tempGameObject.CompareTag ("DeathEnemy")) {
			
			tempGameObject.GetComponent<CommonEnemy>().DestroySelf ();
		}
		
		if (tempGameObject.CompareTag ("GetScoreEnemy")) {
			
			tempGameObject.GetComponent<GetAwardEnemy>().ShowAward ();
		}

    }

//吸收奖励道具
	void AwardProp(GameObject tempGameObject)
	{
		AwardPropInGame mAwardPropInGame=tempGameObject.GetComponent<AwardPropInGame>();
		mAwardPropInGame.ReleasePropFunction ();
		// ExtraProp is told the prop's id before the prop object destroys itself.
		extra.CheckExtraPropStatus (mAwardPropInGame.GetPropId ());

		mAwardPropInGame.DestroySelf();
		
	}

    //吸收黄色金币
    private void CarHitSingleCorn(GameObject tempGameObject)
    {
        btnAcc.IncreseCornNumToReleaseSkill();
        smoke.ShowSmoke();
		
		// The score comes from the item's CellectGoods, so every collectible tag handled above
		// needs that component. For example, a current score of 100 and an item worth 5 give 105.
		UserInfos.GetInstance().currentScore += tempGameObject.GetComponent<CellectGoods>().GetCornScore();
		
		PlayCornDisappearAnim (tempGameObject);

    }

    //飞船吸收收金币的效果
    private void PlayCornDisappearAnim(GameObject tempGameObject)
    {
        CellectGoods cellectGoods = tempGameObject.GetComponent<CellectGoods>();

        // The Fly mode string is passed to CellectGoods along with the target transform; the mouse
        // collector in MouseCollider passes Normal instead.
        cellectGoods.MoveToTargetObj(cornPositionTransform, "Fly");

    }


    //播放音效
    void PlayMusicEffect()
    {
        AudioMngr.GetInstance().PlayCellectEffect("GameEffect/cellectGoods");

    }

    public delegate void IncreaseStopBossNum();
}
