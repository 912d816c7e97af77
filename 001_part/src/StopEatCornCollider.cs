/*
 * When the trigger touches an object tagged mouse while CarConfig.super is false, it closes the
 * magnet, records achievement 31 and destroys the mouse enemy. It also hides the straw, sets
 * isStopEatCorn, disables the coin-eating box collider and this object's polygon collider, and
 * shows the riding mouse. A coroutine then waits stopEatCorn seconds, which the hit sets to 5,
 * before reversing these steps and dropping a new Dusk_Mouse_Drop monster. DontShowMouse ends the
 * state early by stopping every coroutine on this component, hiding the mouse and re-enabling both
 * colliders, so no new monster is dropped in that case.
 */
using UnityEngine;
using System.Collections;

public class StopEatCornCollider : MonoBehaviour {

    public GameObject mouse;
    public GameObject straw;
    public GameObject eatCorn;
    private float stopEatCorn;
    private PolygonCollider2D polygonCollider2ds;
    private BoxCollider2D boxCollider2Ds;

    public Transform dropSmallMonsterPosition;
    private GameObject dropMonsterPosition;
    private Straw showStrawAnim;

    private bool isEating = false;
	void Awake()
	{
		Init ();
	}

	void Init()
	{
		GetCommponent mGetCommponent = GetComponent<GetCommponent> ();
		mouse = mGetCommponent.defaultGameObject [0];
		straw = mGetCommponent.defaultGameObject [4];
		eatCorn = mGetCommponent.defaultGameObject [5];
		// Slots 0, 4, 5 and 6 of defaultGameObject must hold the mouse, the straw, the coin-eating
		// object and the drop position.
		dropSmallMonsterPosition = mGetCommponent.defaultGameObject [6].transform;

		boxCollider2Ds = eatCorn.GetComponent<BoxCollider2D> ();
		polygonCollider2ds = gameObject.GetComponent<PolygonCollider2D> ();
	}


	void Start()
    {
        showStrawAnim = straw.GetComponent<Straw>();

        dropMonsterPosition = GameObject.FindGameObjectWithTag("DropMonsterPosition");
    }

    /// <summary>
    /// 碰到老鼠，暂停吸食金币
    /// </summary>
    /// <param name="coll"></param>
    void OnTriggerEnter2D(Collider2D coll)
    {
		GameObject tempGameObject=coll.gameObject;

		if(tempGameObject.CompareTag("mouse"))
		{
			if(!CarConfig.GetInstance().super)
			{
				//关闭磁铁
				GameController.instance.CloseMagnet();

				AchievementConfig.GetInstance().SetDict(31, 1);

				// This call runs before the coroutine starts because it sets stopEatCorn to 5. The
				// coroutine's argument is read at StartCoroutine, so starting it first would pass
				// the previous value, which is 0 on the first hit.
				StopEatCornWhenHitMonster(tempGameObject);
				mouse.SetActive(true);

				StartCoroutine(WaitAndPrint(stopEatCorn));
			}
        }
    }

    //车碰撞到怪物，不能吸收金币
	void StopEatCornWhenHitMonster(GameObject tempGameObject)
    {
        isEating = true;
		SmallMonsterScript(tempGameObject);

        straw.SetActive(false);
        CarConfig.GetInstance().isStopEatCorn = true;

        CarCanNotEatCorn();
        CarCanNotEatSmallMonster();
		
    }


    //撞击到老鼠
	void SmallMonsterScript(GameObject tempGameObject)
    {
        CannotEatCornEnemy cannotEatCornEnemy = tempGameObject.GetComponent<CannotEatCornEnemy>();

        // The pause length is fixed at 5 seconds for every mouse hit.
        stopEatCorn = 5;
        cannotEatCornEnemy.DestroySelf();
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        isEating = false;
        mouse.SetActive(false);

        CarCanEatCorn();
        CarCanEatSmallMonster();

        // A replacement monster is dropped only after the full wait; DontShowMouse stops this
        // coroutine before it gets here.
        SetNewMonster("Dusk_Mouse_Drop");
    }

    //地上生成下一个怪物
    void SetNewMonster(string str)
    {
        // The new monster is parented under the DropMonsterPosition object but moved to the world
        // position of dropSmallMonsterPosition. It is scaled evenly by the pool's scale for that
        // item name, and its rotation is reset.
        GameObject itemMouse=NGUITools.AddToChild(dropMonsterPosition, ItemPool.GetInstance().GetItem(str));
        itemMouse.transform.position = dropSmallMonsterPosition.position;

        float getScale = ItemPool.GetInstance().GetScale(str);
        itemMouse.transform.localScale = new Vector3(getScale,getScale,getScale);

        itemMouse.transform.rotation = Quaternion.identity;

        itemMouse.gameObject.layer = LayerMask.NameToLayer("CornDead");
    }

    /// <summary>
    /// 遁地
    /// </summary>
    public void DontShowMouse()
    {
        StopAllCoroutinesAboutAnim();
        SetMonsterActiveToFalse();

        CarCanEatCorn();
        CarCanEatSmallMonster();
    }

    void StopAllCoroutinesAboutAnim()
    {
        // StopAllCoroutines halts every coroutine started on this MonoBehaviour, including any
        // pending WaitAndPrint, so the timed restore and the monster drop are both skipped.
        StopAllCoroutines();
    }

    void SetMonsterActiveToFalse()
    {
        mouse.SetActive(false);
    }

    //播放音效
    void PlayMusicEffect(string effectName)
    {
        AudioMngr.GetInstance().PlayEffect(effectName);
    }


    //车吸收金币
    void CarCanEatCorn()
    {
        // Clearing isStopEatCorn here pairs with setting it in StopEatCornWhenHitMonster;
        // CarCanNotEatCorn itself leaves the flag untouched.
        CarConfig.GetInstance().isStopEatCorn = false;
        boxCollider2Ds.enabled = true;
    }

    //车不可以吸收金币
    void CarCanNotEatCorn()
    {
        boxCollider2Ds.enabled = false;
    }

    //车可以碰撞到小怪物
    void CarCanEatSmallMonster()
    {
        polygonCollider2ds.enabled = true;
    }

    //车不可以碰撞到小怪物
    void CarCanNotEatSmallMonster()
    {
        polygonCollider2ds.enabled = false;
    }
	
}
