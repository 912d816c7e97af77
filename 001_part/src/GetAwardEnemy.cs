/*
 * Runs a pooled enemy that moves sideways at its configured speed on every physics step and drops
 * rewards through ShowAward. It is recovered to ItemPool once it is more than 20 units behind the
 * camera. Awake stores the id and the BoxCollider2D; Start then loads speed, direction and the
 * drop list from EnemyParseXML. ShowAward turns the collider off before recovery, and OnEnable
 * turns it back on, so the collider is live only while the enemy is in play.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 获得奖励的敌人
/// </summary>
public class GetAwardEnemy : MonoBehaviour
{
    private EnemyEntity enemyEntity;//当前敌人对象
    private BoxCollider2D box2D;                  //获取2DBoxCollider组件

    private Vector2 movement;
    private int enemyId = 0;  //当前敌人类型
    private float enemySpeed = 0f;
    private int enemyType = 0;
    private int direction = 0;
    public List<EnemyDropAwardEntity> dropAwardList = new List<EnemyDropAwardEntity>();
    private int cellectId = 0;   //奖励道具ID
    private int cellectCount = 0;//奖励道具数量

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Awake runs before OnEnable on the same object, so box2D is already set on the first enable
    /// as well as on later re-enables from the pool.
    /// </summary>
    void OnEnable()
    {
        if (box2D != null)
        {
            IsHideBoxCollider2D(true);
        }
    }

    //初始化
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        enemyId = getCommponent.defaultIntVale[0];
        box2D = gameObject.GetComponent<BoxCollider2D>();
    }

    void Start()
    {
        enemyEntity = EnemyParseXML.GetEnemyEntityById(enemyId);
        enemySpeed = enemyEntity.enemySpeed;
        direction = enemyEntity.enemyDirection;
        enemyType = enemyEntity.enemyType;
        dropAwardList = enemyEntity.enemyDropAwardEntity;
        // Any direction other than 1 is mapped to -1, so the product in FixedUpdate is always plus
        // or minus enemySpeed.
        if (enemyEntity.enemyDirection == 1)
        {
            direction = 1;
        }
        else
        {
            direction = -1;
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
        // The body is forced to be non-kinematic with fixed rotation on every step, so gravity
        // still applies while the enemy cannot tip over.
        rigidbody2D.fixedAngle = true;
        rigidbody2D.isKinematic = false;

        // Only the x component is replaced and the current y velocity is kept, so the enemy can
        // fall. It also moves at any distance from the camera, unlike enemies that wait to get
        // close.
        movement = rigidbody2D.velocity;
        movement.x = enemySpeed * direction;
        rigidbody2D.velocity = movement;

    }


    //检查摧毁
    private bool CheckIsDestroy()
    {
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    //吃到敌人掉落奖励
    public void ShowAward()
    {
        GLogger.LogError("=========================掉落奖励物品============================");
        // Turning off the collider first stops further contacts with this enemy while the rewards
        // are handed out.
        IsHideBoxCollider2D(false);
        List<EnemyDropAwardEntity> listDropAward = enemyEntity.enemyDropAwardEntity;
        int dropAwardCount = listDropAward.Count;
        for (int i = 0; i < dropAwardCount; i++)
        {
            EnemyDropAwardEntity entity = listDropAward[i];
            switch (entity.type)
            {
                case 1:
                    // Unlike CommonEnemy, this score is not scaled by the pet bonus: a count of 10
                    // always adds exactly 10.
                    UserInfos.GetInstance().currentScore += entity.count;
                    GameObject go = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"), (ItemPool.GetInstance().GetItem("HeadScore")));
                    go.transform.position = new Vector3(transform.position.x, transform.position.y, 10);
                    HeadScore _headScore = go.transform.GetComponent<HeadScore>();
                    _headScore.SetLabel(entity.count);
                    break;
                case 2:
                    cellectId = entity.cellectId;
                    // SetNewDropGoods loops over this field, so it must be assigned before the
                    // switch below.
                    cellectCount = entity.count;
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

        // The collider stays disabled in the pool and is turned back on when the enemy is enabled again.
        DestroySelf();
    }

    private void SetNewDropGoods(string cellectName)
    {
        // Items keep the prefab's own position; only a fly star (id 30007) gets its flight start
        // set to this enemy's position.
        for (int i = 0; i < cellectCount; i++)
        {
            GameObject cellect2D = Instantiate(Resources.Load(cellectName)) as GameObject;
            CellectGoods cellectGoods2D = cellect2D.GetComponent<CellectGoods>();

            if (cellectGoods2D.cellectId == 30007)
            {
                cellectGoods2D.isFlyStarMove = true;
                cellectGoods2D.flyStarPosition = transform.position;
            }
        }
    }

    //重新开启box2D
    private void IsHideBoxCollider2D(bool isActive)
    {
        box2D.enabled = isActive;
    }

    public void DestroySelf()
    {
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
