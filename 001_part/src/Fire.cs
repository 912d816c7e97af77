/*
 * Pooled fire hazard that, once isMove is set, slides right in world space and returns to ItemPool
 * when a check on every 30th frame finds it more than 8 units left of the main camera. Touching a
 * BodyCollider either spends the first active protection, is ignored under a super state, or ends
 * the car's run: it records the achievement, flags the fire hit, calls DeathCar, halts the car,
 * plays HitCar and moves a shown boss to its Exit status.
 */
using UnityEngine;
	public class Fire : MonoBehaviour
	{
		Animator anim;

		float animTime = 0;

		Transform target;

		CarControlor carControlor ;

        private bool isStop = false;

        public bool isMove = false;

        private int fireSpeed = 5;

        // Use this for initialization
        void Start()
        {
            anim = gameObject.GetComponent<Animator>();
            target = GameObject.FindGameObjectWithTag("Player").transform;
            carControlor = target.GetComponent<CarControlor>();
        }

        // Update is called once per frame
        void Update()
        {
            if (isMove)
            {
                transform.Translate(Vector2.right * Time.deltaTime * fireSpeed, Space.World);
            }
			if(Time.frameCount % 30 == 0)
			{
				if(CheckIsDestroy())
				{
					DestroySelf();
				}
			}
        }

		bool CheckIsDestroy()
		{
			if(Camera.main.transform.position.x - transform.position.x> 8)
				return true;
			else
				return false;
		}

		void OnTriggerEnter2D(Collider2D coll)
		{
			if(coll.gameObject.tag == "BodyCollider")
			{	
				if(carControlor == null)
				{
					GLogger.LogError("carControlor**************************************引用为空*******************************************************");
					target = GameObject.FindGameObjectWithTag("Player").transform;
					carControlor = target.GetComponent<CarControlor>();
				}
				// Checked in this order and only the first active protection is spent, so one fire
				// removes one shield layer; the two super flags absorb the hit without spending
				// anything.
				if (SkillConfig.GetInstance().protectStatusBySpecialClass)
				{
					carControlor.CloseProtectStatus();
					return;
				}
				if (GameBuff.GetInstance().superProtect)
				{
					carControlor.CloseProtectStatusByProp();
					return;
				}
				if (GameBuff.GetInstance().protectInGame)
				{
					carControlor.CloseProtectStatusInGame();
					return;
				}
				if (CarConfig.GetInstance().super)
				{
					return;
				}
				if (GameBuff.GetInstance().superInGame)
				{
					return;
				}
                AchievementConfig.GetInstance().SetDict((int)AchievementId.DeadByFire, 1);
				CarConfig.GetInstance().isHitByFire = true;
                GameController.instance.DeathCar();
				carControlor.isGameOver = true;
				carControlor.rigidbody2D.velocity = Vector2.zero;
				carControlor.CanHitObstacleAndEnemy(false);
				anim.SetBool("HitCar", true);
				
				if (GameBoss.GetInstant().isShowBoss == true)
				{
					GameBoss.GetInstant().isShowBoss = false;
					GameBoss.GetInstant().bossStatus = BossStatus.Exit;
				}				
			}
		}

		public void DestroySelf()
		{		
			anim.SetBool("HitCar", false);
            // The speed stays 10 after recovery, so reused instances move twice as fast as the
            // initial 5.
            fireSpeed = 10;
			ItemPool.GetInstance().Recover(this.name, gameObject);
		}
	
	}
