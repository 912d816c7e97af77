/*
 * Collector for the mouse vehicle. When its trigger touches a collectible tag, it flashes the
 * straw and sends the item toward the straw's coin position using the Normal move. Objects on the
 * Prop layer play the collect sound, apply their prop and notify ExtraProp before destroying
 * themselves. Unlike FlyCarSpeed, this class adds no score, skill count or smoke for collectibles.
 * References come from GetCommponent slots 4, 5 and 6 in Awake and from scene tags in Start.
 */
using UnityEngine;

//驾驶老鼠，吸收到金币
public class MouseCollider : MonoBehaviour {

    public GameObject straw;
    public GameObject strawCornPosition;
    private Transform strawCornPositionTransform;

    public IncreaseStopBossNum increaseStopBossNum;

    private GameObject smokeGb;
    private InitSmokePosition smoke;
    private ExtraProp extra;
    private Straw showStrawAnim;

    private BtcAcc btnAcc;

	void Awake()
	{
		Init ();
	}

	void Init()
	{
		GetCommponent mGetCommponent = GetComponent<GetCommponent> ();
		straw = mGetCommponent.defaultGameObject [4];
		strawCornPosition = mGetCommponent.defaultGameObject [5];
		// defaultGameObject must have at least seven entries, with the straw, its coin position
		// and the smoke object at indices 4, 5 and 6.
		smokeGb = mGetCommponent.defaultGameObject [6];
	}

    void Start()
    {
        btnAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();

        smoke = smokeGb.GetComponent<InitSmokePosition>();

        extra = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();

        // Each time Start runs, the straw is placed at a fixed local offset of (1.473, 0.48, 0)
        // from its parent.
        straw.transform.localPosition = new Vector3(1.473f, 0.48f, 0);

        strawCornPositionTransform = strawCornPosition.transform;

        showStrawAnim = straw.GetComponent<Straw>();
    }

    /// <summary>
    /// 触碰时，伸出管子，引出金币
    /// </summary>
    /// <param name="coll"></param>
    void OnTriggerEnter2D(Collider2D coll)
    {
		GameObject tempGameObject = coll.gameObject;

		// Each collectible tag is tested in its own if, and all of them take the same
		// straw-and-move path with no sound.
		if(tempGameObject.CompareTag("Apple"))
        {
			CarHitSingleCorn(tempGameObject);
        }

        if(tempGameObject.CompareTag("Banana"))
        {
			CarHitSingleCorn(tempGameObject);
        }

        if(tempGameObject.CompareTag("ColorCorn"))
        {
			CarHitSingleCorn(tempGameObject);
        }

        if(tempGameObject.CompareTag("CommonCorn"))
        {
			CarHitSingleCorn(tempGameObject);
        }

        if(tempGameObject.CompareTag("CornHeaps"))
        {
			CarHitSingleCorn(tempGameObject);
        }

		if (tempGameObject.CompareTag("FlyStar"))
		{
			CarHitSingleCorn(tempGameObject);		
		}

        if(tempGameObject.CompareTag("Watermelon"))
        {
			CarHitSingleCorn(tempGameObject);
        }

		if (tempGameObject.layer == LayerMask.NameToLayer ("Prop")) 
		{
			PlayMusicEffect();
			AwardProp(tempGameObject);
		}

    }

	//吸收奖励道具
	void AwardProp(GameObject tempGameObject)
	{
		AwardPropInGame mAwardPropInGame=tempGameObject.GetComponent<AwardPropInGame>();
		mAwardPropInGame.ReleasePropFunction ();
		extra.CheckExtraPropStatus (mAwardPropInGame.GetPropId ());
		
		mAwardPropInGame.DestroySelf();
		
	}

    //播放吸收黄色金币效果
    private void CarHitSingleCorn(GameObject tempGameObject)
    {
        IsPlayStrawAnim(true);

        PlayCornDisappearAnim(tempGameObject);
    }

    //播放金币移动效果
    private void PlayCornDisappearAnim(GameObject tempGameObject)
    {
        CellectGoods cellectGoods=tempGameObject.GetComponent<CellectGoods>();
		
        // The item is sent toward strawCornPositionTransform in Normal mode, while the flying
        // collector uses Fly toward its own target.
        cellectGoods.MoveToTargetObj(strawCornPositionTransform, "Normal");

    }

    //是否播放吸金币的动画
	private void IsPlayStrawAnim(bool isActive)
	{
		// Every collected item reactivates the straw and schedules CloseStrawAnim 0.15 seconds
		// later. Earlier Invoke calls are not cancelled, so with several items in quick succession
		// the first pending call hides the straw.
		straw.SetActive(isActive);

		Invoke("CloseStrawAnim", 0.15f);
	}

	void CloseStrawAnim()
	{
		straw.SetActive(false);
	}

    //播放音效
    void PlayMusicEffect()
    {
        AudioMngr.GetInstance().PlayCellectEffect("GameEffect/cellectGoods");

    }

    public delegate void IncreaseStopBossNum();
}
