/*
 * Makes the car bounce off things it touches. When the trigger meets an object tagged
 * GetScoreObstacle, GetScoreEnemy or DeathEnemy, it sets CarConfig.isClickJump, plays a sound and
 * records achievement 29 with value 1. It then calls the hit object's award or destruction method
 * and launches the car upward. The three checks run in turn on every trigger, each testing its own
 * tag. The Rigidbody2D and CarControlor are read from the parent in Start, so this component must
 * sit on a child of the car.
 */
using UnityEngine;

public class ChessCollider : MonoBehaviour {

    public GameObject car;
    private Rigidbody2D carRigidbody2D;
    private int addForce = 22;
    public CarControlor carControlor;
    public int count = 0;

	void Awake()
	{
		Init ();
	}

	void Init()
	{
		GetCommponent mGetCommponent = GetComponent<GetCommponent> ();
		// car is taken from the first slot of GetCommponent.defaultGameObject during Awake, so
		// that list must have at least one entry by then.
		car = mGetCommponent.defaultGameObject [0];
	}

    void Start()
    {
		carControlor = gameObject.transform.parent.GetComponent<CarControlor> ();
		carRigidbody2D = gameObject.transform.parent.GetComponent<Rigidbody2D> ();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
		GameObject tempGameObject=coll.gameObject;
        GetScoreObstacle(tempGameObject);
		GetScoreEnemy(tempGameObject);
		PressDeathCommonEnemy (tempGameObject);
	}

    //撞到可以得分的障碍物
	void GetScoreObstacle(GameObject tempGameObject)
    {
		if(tempGameObject.CompareTag("GetScoreObstacle"))
		{
            CarConfig.GetInstance().isClickJump = true;

			AudioMngr.GetInstance().PlayEffect("GameEffect/hitBrick");
            AchievementConfig.GetInstance().SetDict(29, 1);
			tempGameObject.GetComponent<GetScoreObstacle>().ShowAward();

			SetCarHeight_ChessMonster(tempGameObject);

		}
    }

    //撞到可以得分的场景怪物
    void GetScoreEnemy(GameObject tempGameObject)
    {
        if (tempGameObject.CompareTag("GetScoreEnemy"))
        {
            CarConfig.GetInstance().isClickJump = true;

			AudioMngr.GetInstance ().PlayPressMonsterEffect("GameEffect/pressMonster");
            AchievementConfig.GetInstance().SetDict(29, 1);
            tempGameObject.GetComponent<GetAwardEnemy>().ShowAward();

			SetCarHeight_ChessMonster(tempGameObject);
        }
    }

	//驾车接触到会消失的敌人
	void PressDeathCommonEnemy(GameObject tempGameObject)
	{
		if(tempGameObject.CompareTag("DeathEnemy"))
		{
			CarConfig.GetInstance().isClickJump = true;

			AudioMngr.GetInstance ().PlayPressMonsterEffect("GameEffect/pressMonster");
			AchievementConfig.GetInstance().SetDict(29, 1);
			tempGameObject.GetComponent<CommonEnemy>().PressDeathDestroySelf();

			SetCarHeight_ChessMonster(tempGameObject);
		}
	}


	//车弹起一段高度
	void SetCarHeight_ChessMonster(GameObject tempGameObject)
	{
		// The velocity is replaced rather than added to. Vector2.up times 22 gives (0, 22), so
		// horizontal speed drops to 0 and vertical speed becomes 22.
		carRigidbody2D.velocity = Vector2.up *addForce;
		
		// The vertical speed is held at no more than 22.
		if (carRigidbody2D.velocity.y >= 22)
        {
			carRigidbody2D.velocity = new Vector2(carRigidbody2D.velocity.x, 22);
        }
	}

}
