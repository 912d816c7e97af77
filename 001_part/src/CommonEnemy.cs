/*
 * Drives a pooled ground enemy that starts moving once it is within 18 units ahead of the camera
 * and is recovered to ItemPool after falling 20 units behind. Awake reads the id from
 * GetCommponent, and Start loads speed, direction and type from EnemyParseXML. For id 70003, Start
 * also grabs the first child so FixedUpdate can blink it while the enemy moves. Killing the enemy
 * from above goes through PressDeathDestroySelf, which adds score and drops items. Every exit path
 * ends in DestroySelf, which removes the tip, resets the blink state and hands the object back to
 * the pool.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公共敌人
/// </summary>
public class CommonEnemy : MonoBehaviour
{
    private EnemyEntity enemyEntity;//当前敌人对象
    public int enemyId = 0;
    private float enemySpeed = 0f;
    private int enemyType = 0;
    private int direction = 0;
    public List<EnemyDropAwardEntity> dropAwardList = new List<EnemyDropAwardEntity>();
    /// <summary>
    /// This is larger than the 8 used by CannotEatCornEnemy, so these enemies start moving while
    /// further ahead of the camera.
    /// </summary>
    private int moveDistance = 18; //enemy 移动开始距离
    private bool isChildLine = false;

    private GameObject childLine;
    /// <summary>
    /// showTime, isShow, isShowSecond and isShowThird form a three-phase blink timer for the child
    /// line, restored to their starting values by DestroySelf.
    /// </summary>
    private float showTime = 0.17f;
    private bool isShow = true;
    private bool isShowSecond = false;
    private bool isShowThird = false;
    private int cellectId = 0;   //爆奖励道具ID
    private int cellectCount = 0;//爆奖励道具数量
    private GameObject gameTip = null;

    void Awake()
    {
        Init();
    }

    //初始化
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        enemyId = getCommponent.defaultIntVale[0];
    }

    void Start()
    {
        enemyEntity = EnemyParseXML.GetEnemyEntityById(enemyId);
        enemySpeed = enemyEntity.enemySpeed;
        // This value is overwritten just below and kept only as -1 or 1, so speed times direction
        // never becomes 0 or scaled by a larger value.
        direction = enemyEntity.enemyDirection;
        enemyType = enemyEntity.enemyType;
        if (enemyEntity.enemyDirection == 1)
        {
            direction = 1;
        }
        else
        {
            direction = -1;
        }

        // Only enemy 70003 is expected to have a child at index 0; the blink logic in FixedUpdate
        // runs only when isChildLine is set.
        if (enemyId == 70003)
        {
            childLine = transform.GetChild(0).gameObject;
            isChildLine = true;
        }
        else {
            isChildLine = false;
        }


    }

    void Update()
    {
        if (Time.frameCount % 40 == 0)
        {
            if (CheckIsDestroy())
            {
                DestroySelf();
            }
        }
    }

    void FixedUpdate()
    {
        if (IsMove())
        {
            // Blinking is counted inside this branch, so the timer does not advance until the
            // enemy is close enough to move.
            rigidbody2D.velocity = new Vector2(enemySpeed * direction, 0f);

            if (isChildLine)
            {
                // Phase 1 shows the line for 0.17 s; phase 2 hides it for 0.2 s; phase 3 shows it
                // again for 0.17 s and then hides it. After phase 3 all flags are false, so no
                // further blinking occurs until DestroySelf resets them.
                if (isShow)
                {
                    childLine.SetActive(true);
                    showTime -= Time.fixedDeltaTime;
                    if (showTime <= 0)
                    {
                        childLine.SetActive(false);
                        showTime = 0.2f;
                        isShow = false;
                        isShowSecond = true;
                    }

                }
                else if (isShowSecond)
                {
                    showTime -= Time.fixedDeltaTime;
                    if (showTime <= 0)
                    {
                        childLine.SetActive(true);
                        showTime = 0.17f;
                        isShowSecond = false;
                        isShowThird = true;
                    }
                }
                else if (isShowThird)
                {
                    showTime -= Time.fixedDeltaTime;
                    if (showTime <= 0)
                    {
                        showTime = 0.17f;
                        childLine.SetActive(false);
                        isShowThird = false;
                    }
                }
            }

        }
    }

    //移动判断
    private bool IsMove()
    {
        return transform.position.x - Camera.main.transform.position.x < moveDistance;
    }

    //检查摧毁
    private bool CheckIsDestroy()
    {
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    //结束游戏
    public void GameOver()
    {
        // If a boss is showing, this clears the shared flag on GameBoss and destroys the object
        // tagged PigBoss, which is expected to exist while isShowBoss is true.
        if (GameBoss.GetInstant().isShowBoss)
        {
            GameBoss.GetInstant().isShowBoss = false;
            GameObject bossPig = GameObject.FindGameObjectWithTag("PigBoss");
            PigBoss pigBossMove = bossPig.transform.GetComponent<PigBoss>();
            pigBossMove.DestroyBoss();
        }
    }

    //玉米下杀死敌人销毁自身
    public void PressDeathDestroySelf()
    {
        // Each drop entry is handled by type: 1 adds score and a floating score label, 2 spawns
        // collectible items, and any other type is skipped.
        List<EnemyDropAwardEntity> listDropAward = enemyEntity.enemyDropAwardEntity;
        int dropAwardCount = listDropAward.Count;
        for (int i = 0; i < dropAwardCount; i++)
        {
            EnemyDropAwardEntity entity = enemyEntity.enemyDropAwardEntity[i];
            switch (entity.type)
            {
                case 1:
                    // Score is scaled by the pet bonus and truncated. Example: a count of 10 with
                    // a bonus of 0.25 gives 12.5, which becomes 12 points.
                    int cellection_Count = (int)(entity.count * (1 + SkillConfig.GetInstance().currentPetHitMonster));
                    UserInfos.GetInstance().currentScore += cellection_Count;

                    // The label is taken from ItemPool and parented under the GameUIRoot object,
                    // then placed at the enemy's x and y with z 10.
                    GameObject go = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"), (ItemPool.GetInstance().GetItem("HeadScore")));
                    go.transform.position = new Vector3(transform.position.x, transform.position.y, 10);
                    HeadScore _headScore = go.transform.GetComponent<HeadScore>();
                    _headScore.SetLabel(cellection_Count);
                    break;
                case 2:
                    // cellectCount must be stored before SetNewDropGoods is called, because that
                    // method reads the field rather than taking a parameter.
                    cellectId = entity.cellectId;
                    cellectCount = entity.count;
                    // Ids outside 30001 to 30007 spawn nothing; the fly star (30007) also spawns
                    // only when SkillConfig allows it.
                    switch (cellectId)
                    {
                        case 30001:
                            SetNewDropGoods("Prefab/Cellect/CommonCorn");
                            break;
                        case 30002:
                            SetNewDropGoods("Prefab/Cellect/ColorCorn");
                            break;
                        case 30003:
                            SetNewDropGoods("Prefab/Cellect/Apple");
                            break;
                        case 30004:
                            SetNewDropGoods("Prefab/Cellect/Banana");
                            break;
                        case 30005:
                            SetNewDropGoods("Prefab/Cellect/CornHeap");
                            break;
                        case 30006:
                            SetNewDropGoods("Prefab/Cellect/Watermelon");
                            break;
                        case 30007:
                            if (SkillConfig.GetInstance().IsShowFlyStar())
                            {
                                SetNewDropGoods("Prefab/Cellect/FlyStar");
                            }
                            break;
                    }
                    break;
            }
        }

        DestroySelf();
    }

    private void SetNewDropGoods(string cellectName)
    {
        for (int i = 0; i < cellectCount; i++)
        {
            GameObject cellect2D = Instantiate(Resources.Load(cellectName)) as GameObject;
            // The integer Random.Range excludes its upper bound, so the x offset is 6, 7 or 8. The
            // float y offset lies between -1 and 1.2.
            cellect2D.transform.position = new Vector3(transform.position.x + Random.Range(6, 9), transform.position.y + Random.Range(-1f, 1.2f), transform.position.z);
        }
    }

    //车撞敌人动画效果
    public void PlayAnimWhenHitByCar()
    {
        DestroySelf();
    }

    //飞行星
    public void SpawnFlyStar()
    {
        GameObject cellect2D = Instantiate(Resources.Load("Prefab/Cellect/FlyStar")) as GameObject;
        CellectGoods cellectGoods2D = cellect2D.GetComponent<CellectGoods>();

        // The fly-star movement and start point are set only when the spawned prefab reports id
        // 30007.
        if (cellectGoods2D.cellectId == 30007)
        {
            cellectGoods2D.isFlyStarMove = true;
            cellectGoods2D.flyStarPosition = transform.position;
        }
        DestroySelf();
    }
    public void ShowGuideTips()
    {
        // Tips are shown by id. 70002 and 70003 share the guide_BigEnemyGround counter, so
        // whichever of them appears first is the only one that shows the tip.
        switch (enemyId)
        {

            case 70001:
                if(GameGuideManage.GetInstance().guide_SmalllEnemyGround==0){
                    gameTip = NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
                    gameTip.transform.localPosition = new Vector3(0.08f, 1.16f, 10);
                    GameMonsterTip tipScript = gameTip.GetComponent<GameMonsterTip>();
                    tipScript.SetContent("可以踩我，但不能撞我");
                    GameGuideManage.GetInstance().guide_SmalllEnemyGround ++;

                }

                break;
            case 70002:
                   if(GameGuideManage.GetInstance().guide_BigEnemyGround==0){

                       gameTip = NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
                       gameTip.transform.localPosition = new Vector3(0.35f, 1.47f, 10);
                       GameMonsterTip tipScript = gameTip.GetComponent<GameMonsterTip>();
                       tipScript.SetContent("可以踩我，但不能撞我");
                       GameGuideManage.GetInstance().guide_BigEnemyGround+=1;

                   }

                break;
            case 70003:
                    if(GameGuideManage.GetInstance().guide_BigEnemyGround==0){

                        gameTip =  NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
                        gameTip.transform.localPosition = new Vector3(0.35f, 1.47f, 10);
                        GameMonsterTip tipScript = gameTip.GetComponent<GameMonsterTip>();
                        tipScript.SetContent("可以踩我，但不能撞我");
                        GameGuideManage.GetInstance().guide_BigEnemyGround+=1;

                    }

                break;
        }
    }

    public void DestroySelf()
    {
        if(gameTip!=null){
            Destroy(gameTip);
        }
        // Start runs only once per component, so the child line and blink flags are restored here
        // in case this pooled object is handed out again.
        if (enemyId == 70003)
        {
            if (childLine == null)
            {
                childLine = transform.GetChild(0).gameObject;
            }
            isChildLine = true;
        }
        else
        {
            isChildLine = false;
        }

        showTime = 0.17f;
        isShow = true;
        isShowSecond = false;
        isShowThird = false;
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }


}
