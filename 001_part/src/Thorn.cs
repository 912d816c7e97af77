/*
 * Runs one pooled thorn obstacle. Its own trigger detects the car body, then plays the top thorn's
 * animation and arms that child's collider unless a super state is active. The outer trigger turns
 * off after the first hit, and DestroySelf restores everything before returning the object to
 * ItemPool, so a reused thorn starts fresh.
 */
using UnityEngine;

public class Thorn : MonoBehaviour {
	private GameObject topThorn;

    private Animator thorndAnim;

    public BoxCollider2D childThornBox2d;

	private ObstacleEntity obstacleEntity;
	private GameObject gameTip;

	// Use this for initialization
	void Awake () {
		Init();
	}

	private void Init()
	{
		var getCommpent = GetComponent<GetCommponent>();
		// The top thorn is the first default object. Start reads its Animator and collider, so
		// Init must have run first.
		topThorn = getCommpent.defaultGameObject [0];
	}
	void Start () {
		thorndAnim = topThorn.GetComponent<Animator>();
		childThornBox2d = topThorn.GetComponent<BoxCollider2D>();
        // The child collider starts off and is only armed by a body hit.
        childThornBox2d.enabled = false;
	}

    void Update()
    {
        // The distance check runs on one frame in 40. A thorn more than 15 units left of the
        // camera is recycled.
        if(Time.frameCount %  40 == 0) {
            if (transform.position.x - Camera.main.transform.position.x < -15
            )
            {
                DestroySelf();
            }
        }
    }

	void OnTriggerEnter2D(Collider2D coll)
	{

        GameObject targetObj = coll.gameObject;

        if (targetObj.CompareTag("BodyCollider"))
        {
            thorndAnim.SetBool("isShow", true);
            // Either CarConfig.super or GameBuff.superInGame keeps the child collider off; it is
            // armed only when both are unset.
            if (CarConfig.GetInstance().super)
            {
                childThornBox2d.enabled = false;
            }
            else
            {
                if (GameBuff.GetInstance().superInGame)
                {
                  childThornBox2d.enabled = false;
                }
                else
                {
                    childThornBox2d.enabled = true;
                }

            }
            transform.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

	/// <summary>
	/// Spawns the fly star.
	/// </summary>
	public void SpawnFlyStar()
	{
        var flyStarGo = Instantiate (Resources.Load ("Prefab/Cellect/FlyStar")) as GameObject;
        var cellStar = flyStarGo.GetComponent<CellectGoods> ();
        // Movement data is set only when the loaded star has this collect id, but the thorn is
        // recycled either way.
        if (cellStar.cellectId == 30007)
        {
            cellStar.isFlyStarMove = true;
            cellStar.flyStarPosition = transform.position;
        }

        DestroySelf();
    }

	/// <summary>
	/// Shows the guide tips.
	/// </summary>
	public void ShowGuideTips()
	{
		//下面是引导提示
		if(GameGuideManage.GetInstance().guide_Thorn == 0){
			// The tip is added only while the guide counter is 0. Incrementing it stops later
			// thorns from adding it again.
			gameTip =  NGUITools.AddToChild(gameObject	,
			                                Instantiate (Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
			gameTip.transform.localPosition = new Vector3(-0.13f ,1.3f,10);
			var gameTipClass = gameTip.GetComponent<GameMonsterTip>();
			gameTipClass.SetContent("别碰我，碰我即死");
			
			GameGuideManage.GetInstance ().guide_Thorn++;
		}
	}

	/// <summary>
	/// Shows the hit score.
	/// </summary>
	public void ShowHitScore()
	{
		obstacleEntity = ObstacleParseXML.GetObstacleEntityById(60004);
		var dropAward = obstacleEntity.dropAward;
		var dropAwardLength = dropAward.Count;
		for (var i= 0; i < dropAwardLength; i ++) 
		{
			var temp = dropAward[i];
			// Only drop type 1 has an effect: it adds to the score and places a pooled HeadScore
			// label at the thorn's position.
			switch(temp.type)
			{
			case 1:
				UserInfos.GetInstance().currentScore += temp.count;
				var tempObj = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot") ,
				                                   ItemPool.GetInstance().GetItem("HeadScore"));
				tempObj.transform.position = new Vector3(transform.position.x,transform.position.y, 10);
				var headScore  = tempObj.transform.GetComponent<HeadScore>();
				headScore.SetLabel(temp.count);
				break;
			}
			
		}
	}

	/// <summary>
	/// Destroies the self.
	/// </summary>
	public void DestroySelf()
	{
		if(gameTip != null)
		{
			Destroy(gameTip);
			
		}

        // Resetting the animation and both colliders returns the thorn to its pre-hit state before
        // it goes back to the pool, keyed by its name.
        thorndAnim.SetBool("isShow", false);
        transform.GetComponent<BoxCollider2D>().enabled = true;
        childThornBox2d.enabled = false;
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
