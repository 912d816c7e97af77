/*
 * Handles the car body's 2D collisions during a run, deciding for each tagged hazard whether the
 * hit uses up a protection, is ignored because the car is invincible, or ends the run.
 * OnCollisionEnter2D does nothing in award levels; otherwise it passes the first contact point to
 * four tag handlers in turn, and each acts only on its own tag. Protections are checked in a fixed
 * priority (special class, then prop, then in-game), and one hit closes only the first one found.
 * A fatal hit disables the body collider, records a hit position and spawns a death animation with
 * time frozen. It then either sends an active boss to Exit or, after a short coroutine delay,
 * calls the game controller's DeathCar. Brief stops save the car's target speed and restore it
 * 0.25 seconds later.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BodyCollider : MonoBehaviour {
    /// <summary>
    /// These four references are filled in Init from the sibling GetCommponent's defaultGameObject
    /// array by index 0 to 3, so that array's order must match.
    /// </summary>
    public GameObject SuperProtect;
    public GameObject ChessCollider;
    public GameObject position;
    public BoxCollider2D canHitNextMidMonster;

    public CarControlor carControlor;
    BoxCollider2D box2D;
    GameController gameController;
    private float shakeCameraTime = 0.4f;
    /// <summary>
    /// Target speed saved before a brief stop; CallBossObstacle and
    /// CarHitCommonEnemyEffectWhenProtectStatus write it, and TempStopCar gives it back to the car.
    /// </summary>
    float tempCarSpeed = 0;
    int forceX = 15;
    int forceY = 10;

    void Awake() {
        // Runs in Awake so the references from GetCommponent exist before any Start method reads
        // them.
        Init();
    }

    private void Init() {
        GetCommponent com = GetComponent<GetCommponent>();
        SuperProtect = com.defaultGameObject[0];
        ChessCollider = com.defaultGameObject[1];
        position = com.defaultGameObject[2];
        // The fourth default object must carry a BoxCollider2D, or this field ends up null.
        canHitNextMidMonster = com.defaultGameObject[3].GetComponent<BoxCollider2D>();
    }

    void Start() {
        // Looks up the scene object by the name "GameControl"; if no object has that name,
        // GetComponent throws here.
        gameController = GameObject.Find("GameControl").GetComponent<GameController>();
        box2D = transform.GetComponent<BoxCollider2D>();
        // The body must be a child of the object that holds CarControlor, since the lookup goes
        // through the parent.
        carControlor = gameObject.transform.parent.GetComponent<CarControlor>();
    }

    void OnCollisionEnter2D(Collision2D coll) {
        GameObject tempGameObject = coll.gameObject;
        // In award levels every collision is ignored, so nothing below can kill or slow the car.
        if (CarConfig.GetInstance().awardLevel == true)
        {
            return;
        }
        // All four handlers get the same object and the first contact point, and each returns at
        // once unless the tag matches. An object with one tag therefore triggers at most one
        // handler.
        CallBossObstacle(tempGameObject,coll.contacts[0].point);
        DeathObstacle(tempGameObject, coll.contacts[0].point);
        DeathEnemy(tempGameObject, coll.contacts[0].point);
        HitThorn(tempGameObject, coll.contacts[0].point);
    }

    /// <summary>
    /// 撞到刺
    /// </summary>
    /// <param name="tempGameObject">Temp game object.</param>
    /// <param name="hitPoint">Hit point.</param>
    private void HitThorn(GameObject tempGameObject,Vector2 hitPoint)
    {
        if (tempGameObject.CompareTag("Thorn"))
        {
            // Protections are checked in priority order, and only the first active one is closed.
            // The thorn itself is left untouched.
            if (SkillConfig.GetInstance().protectStatusBySpecialClass == true)
            {
                carControlor.CloseProtectStatus();
            }
            else if (GameBuff.GetInstance().superProtect == true)
            {
                carControlor.CloseProtectStatusByProp();
            }
            else if (GameBuff.GetInstance().protectInGame)
            {
                carControlor.CloseProtectStatusInGame();
            }
            else
            {
                // Invincibility blocks the thorn without using up any protection.
                if (CarConfig.GetInstance().super == true)
                {
                    return;
                }
                if (GameBuff.GetInstance().superInGame)
                {
                    return;
                }
                CameraFollowCar.instance.ShakeCameraWhenDead();
                // The recorded hit position sits 2 units above the car here, while obstacles and
                // enemies use 1.
                UserInfos.GetInstance().carHitPosition = new Vector3(carControlor.transform.position.x, carControlor.transform.position.y + 2,
                                                                                        carControlor.transform.position.z);

                UserInfos.GetInstance().isHitGameOver = true;

                // A boss counts as active if it is in Show, Attact or Kill, or if isShowBoss is
                // set. GameOver and DeathEnemy use the same test.
                if (GameBoss.GetInstant().bossStatus == BossStatus.Show ||
                    GameBoss.GetInstant().bossStatus == BossStatus.Attact ||
                    GameBoss.GetInstant().bossStatus == BossStatus.Kill ||
                    GameBoss.GetInstant().isShowBoss)
                {
                    // While a boss is active the collider goes off and the boss is sent to Exit.
                    // The car is not stopped, no death animation plays, and DeathCar is not
                    // called.
                    box2D.enabled = false;
                    GameBoss.GetInstant().bossStatus = BossStatus.Exit;
                    return;
                }else
                {
                    AudioMngr.GetInstance().PlayPressMonsterEffect("GameEffect/pressMonster");
                    box2D.enabled = false;
                    carControlor.myRigid2D.velocity = Vector2.zero;
                    carControlor.isGameOver = true;
                    // The animation freezes time, so the delayed DeathCar started next waits until
                    // timeScale is raised again.
                    this.PlayDeathAnim(hitPoint);
                    StartCoroutine("WaitMomentff");
                    return;
                }         
            }
        }
    }
    /// <summary>
    /// 撞到刺猬召唤boss
    /// </summary>
    /// <param name="tempGameObject">Temp game object.</param>
    /// <param name="hitPoint">Hit point.</param>
    private void CallBossObstacle(GameObject tempGameObject, Vector2 hitPoint)
    {
        if (tempGameObject.CompareTag("CallBoss"))
        {
            // When invincible, the summoning obstacle is simply destroyed and no boss appears.
            if (CarConfig.GetInstance().super == true || GameBuff.GetInstance().superInGame)
            {
                tempGameObject.GetComponent<CallBossObstacle>().DestroySelf();
                return;
            }
            AudioMngr.GetInstance().PlayPressMonsterEffect("GameEffect/pressMonster");
            tempGameObject.GetComponent<CallBossObstacle>().CallBoss();
            // Saves the speed before stopping the car at 0, so TempStopCar can restore it after
            // 0.25 seconds.
            this.tempCarSpeed = carControlor.targetSpeed;
            carControlor.HitMiddleMonsterCarStopTime(0, true);
            StartCoroutine("TempStopCar");
            return;
        }
    }
    /// <summary>
    /// 撞到地面障碍
    /// </summary>
    /// <param name="tempGameObject">Temp game object.</param>
    /// <param name="hitPoint">Hit point.</param>
    private void DeathObstacle(GameObject tempGameObject,Vector2 hitPoint)
    {
        //碰到可以死亡的地面障碍
        if (tempGameObject.CompareTag("DeathObstacle"))
        {
            // Every non-fatal branch grants the obstacle's award. The first three also close the
            // matching protection, while the invincible ones keep all protections.
            if (SkillConfig.GetInstance().protectStatusBySpecialClass == true)
            {
                carControlor.CloseProtectStatus();
                tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward();
                return;
            }else if (GameBuff.GetInstance().superProtect == true)
            {
                carControlor.CloseProtectStatusByProp();
                tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward();
                return;
            }else if (GameBuff.GetInstance().protectInGame)
            {
                carControlor.CloseProtectStatusInGame();
                tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward();
                return;
            }else if (CarConfig.GetInstance().super == true)
            {
                tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward();
                return;
            }else if (GameBuff.GetInstance().superInGame)
            {
                tempGameObject.GetComponent<TouchDeathObstacle>().ShowAward();
                return;
            }else
            {
                GLogger.LogError("111111111111111111111>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>撞到障碍死亡>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                AudioMngr.GetInstance().PlayPressMonsterEffect("GameEffect/pressMonster");
                // isGameOver is set before GameOver runs its boss test, so it stays true even when
                // an active boss is only sent to Exit.
                box2D.enabled = false;
                UserInfos.GetInstance().carHitPosition = new Vector3(carControlor.transform.position.x, carControlor.transform.position.y + 1,
                                                                                        carControlor.transform.position.z);

                UserInfos.GetInstance().isHitGameOver = true;
                carControlor.isGameOver = true;
                this.PlayDeathAnim(hitPoint);
                GameOver();
                return;
            }
         
        }
      
    }
    /// <summary>
    /// 撞到地面敌人
    /// </summary>
    /// <param name="tempGameObject">Temp game object.</param>
    /// <param name="hitPoint">Hit point.</param>
    private void DeathEnemy(GameObject tempGameObject, Vector2 hitPoint)
    {
        if (tempGameObject.CompareTag("DeathEnemy"))
        {
            if (SkillConfig.GetInstance().protectStatusBySpecialClass == true)
            {
                carControlor.CloseProtectStatus();
                // Protected hits also pause the car briefly through
                // CarHitCommonEnemyEffectWhenProtectStatus. Invincible hits only play the enemy's
                // animation and keep the car at full speed.
                tempGameObject.GetComponent<CommonEnemy>().PlayAnimWhenHitByCar();
                this.CarHitCommonEnemyEffectWhenProtectStatus();
                return;
            }else if (GameBuff.GetInstance().superProtect == true) { 
                carControlor.CloseProtectStatusByProp();
                tempGameObject.GetComponent<CommonEnemy>().PlayAnimWhenHitByCar();
                this.CarHitCommonEnemyEffectWhenProtectStatus();
                return;
            }else if (GameBuff.GetInstance().protectInGame)
            {
                carControlor.CloseProtectStatusInGame();
                tempGameObject.GetComponent<CommonEnemy>().PlayAnimWhenHitByCar();
                this.CarHitCommonEnemyEffectWhenProtectStatus();
                return;
            }else if (CarConfig.GetInstance().super == true)
            {
                tempGameObject.GetComponent<CommonEnemy>().PlayAnimWhenHitByCar();
                return;
            }else if (GameBuff.GetInstance().superInGame)
            {
                tempGameObject.GetComponent<CommonEnemy>().PlayAnimWhenHitByCar();
                return;
            }

            // Unlike the thorn path, the death animation plays before the boss test, so it shows
            // in both outcomes.
            AudioMngr.GetInstance().PlayPressMonsterEffect("GameEffect/pressMonster");
            box2D.enabled = false;
            UserInfos.GetInstance().carHitPosition = new Vector3(carControlor.transform.position.x, carControlor.transform.position.y + 1,
                                                                                    carControlor.transform.position.z);

            UserInfos.GetInstance().isHitGameOver = true;
            this.PlayDeathAnim(hitPoint);

            if (GameBoss.GetInstant().bossStatus == BossStatus.Show ||
                   GameBoss.GetInstant().bossStatus == BossStatus.Attact ||
                   GameBoss.GetInstant().bossStatus == BossStatus.Kill ||
                   GameBoss.GetInstant().isShowBoss)
            {
                GameBoss.GetInstant().bossStatus = BossStatus.Exit;
                return;
            }else
            {
                // With no active boss, the car is halted and flagged as over, and DeathCar follows
                // after a delay.
                carControlor.myRigid2D.velocity = Vector2.zero;
                carControlor.isGameOver = true;
                StartCoroutine("WaitMomentff");
                return;
            }
        
        }

    }
    /// <summary>
    /// 死亡的动画
    /// </summary>
    /// <param name="hitPoint">Hit point.</param>
    private void PlayDeathAnim(Vector2 hitPoint)
    {
        // The prefab must exist at this path under a Resources folder, because the cast yields
        // null otherwise.
        GameObject tempGameObject = Instantiate(Resources.Load("Prefab/DeathCar/DeathAnim")) as GameObject;
        // The animation is placed at the contact point but keeps the car's z so it draws in the
        // car's layer depth.
        tempGameObject.transform.position = new Vector3(hitPoint.x, hitPoint.y,carControlor.transform.position.z);
        // Setting timeScale to 0 pauses physics and all scaled timers. The two controller flags
        // tell GameController to count time and shake the camera.
        Time.timeScale = 0;
        GameController.instance.isTimeCount = true;
        GameController.instance.isShakeCamera = true;
    }
    /// <summary>
    /// 车主动撞到敌人的时候
    /// </summary>
    private void CarHitCommonEnemyEffectWhenProtectStatus()
    {
        // The flag marks a short stop after a hit; TempStopCar clears it.
        CarConfig.GetInstance().isHittingObstacleOrEnemy = true;
        box2D.enabled = false;
        tempCarSpeed = carControlor.targetSpeed;
        GLogger.LogError("1111111111=======================================================================首先撞到障碍物是否为0 tempCarSpeed＝： " + tempCarSpeed);
        // The speed was just saved, so this stop at 0 can be undone by TempStopCar.
        carControlor.HitMiddleMonsterCarStopTime(0, true);
        StartCoroutine("TempStopCar");

    }
    /// <summary>
    /// 车撞到地面障碍时停顿，减速时用 
    /// </summary>
    IEnumerator TempStopCar()
    {
        // WaitForSeconds counts scaled time, so this pause lasts 0.25 seconds of game time.
        yield return new WaitForSeconds(0.25f);
        CarConfig.GetInstance().isHittingObstacleOrEnemy = false;
        // Restores the speed saved before the stop. The false flag ends the stopped state that the
        // earlier true call began.
        carControlor.HitMiddleMonsterCarStopTime(tempCarSpeed,false);
        GLogger.LogError("2222222222222222222222=======================================================================首先撞到障碍物是否为0 tempCarSpeed＝： " +tempCarSpeed);
    }

    IEnumerator WaitMomentff()
    {
        // The delay also runs in scaled time, so it stays paused while timeScale is 0.
        yield return new WaitForSeconds(0.1f);
        gameController.DeathCar();
    }
    /// <summary>
    /// Ends a fatal obstacle hit. An active boss is sent to Exit; otherwise the car's velocity is
    /// zeroed and DeathCar is scheduled. The caller must already have set isGameOver.
    /// </summary>
    private void GameOver()
    {
        if (GameBoss.GetInstant().bossStatus == BossStatus.Show ||
            GameBoss.GetInstant().bossStatus == BossStatus.Attact ||
            GameBoss.GetInstant().bossStatus == BossStatus.Kill ||
            GameBoss.GetInstant().isShowBoss)
        {
            GameBoss.GetInstant().bossStatus = BossStatus.Exit;
            return;
        }else
        {
            carControlor.myRigid2D.velocity = Vector2.zero;
            StartCoroutine("WaitMomentff");
            return;
        }

    }
}
