/*
 * Runs a pooled enemy that starts moving sideways once it is within 8 units ahead of the camera.
 * It returns itself to ItemPool once it is more than 20 units behind the camera. Awake reads the
 * enemy id from GetCommponent, and Start then uses that id to look up speed, direction and type in
 * EnemyParseXML, so Awake must run first. ShowGuideTips attaches a tip the first time this kind of
 * enemy appears. SpawnFlyStar releases a fly star and then removes the enemy through DestroySelf,
 * which also destroys any tip.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 不能吃到玉米的敌人(提示不能采集玉米的老鼠)
/// </summary>
public class CannotEatCornEnemy : MonoBehaviour
{
    private EnemyEntity enemyEntity;//当前敌人对象
    public float initCarHitMouseTime = 0f;                   //车撞老鼠动画播放时间
    private int enemyId = 0;
    private float enemySpeed = 0f;
    private int enemyType = 0;
    private int direction = 0;
    public List<EnemyDropAwardEntity> dropAwardList = new List<EnemyDropAwardEntity>();
    private GameObject gameTip;
    private int moveDistance = 8; //enemy 移动开始距离

    void Awake()
    {
        Init();
    }

    //初始化
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        // The first entry of defaultIntVale is the enemy id, and Start uses it for the entity
        // lookup.
        enemyId = getCommponent.defaultIntVale[0];
        initCarHitMouseTime = ClientConstantConfigParseXML.GetValueById("initCarHitMouseTime");
    }

    void Start()
    {
        enemyEntity = EnemyParseXML.GetEnemyEntityById(enemyId);
        enemySpeed = enemyEntity.enemySpeed;
        // Only an enemyDirection of 1 moves right; any other value, such as 0 or 2, gives a
        // velocity of -enemySpeed.
        if (enemyEntity.enemyDirection == 1)
        {
            direction = 1;
        }
        else {
            direction = -1;
        }

        enemyType = enemyEntity.enemyType;
    }

    void Update()
    {
        // The off-screen check runs only on every 40th frame (frames 40, 80, 120 and so on).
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
            // Only the x speed comes from data; y is forced to 0 on every physics step, so this
            // enemy cannot fall or be knocked upward.
            rigidbody2D.velocity = new Vector2(enemySpeed * direction, 0f);
        }
    }

    //Tips
    public void ShowGuideTips()
    {
        // The tip shows only while guide_Mouse is 0, and raising the counter keeps later enemies
        // from showing it again.
        if (GameGuideManage.GetInstance().guide_Mouse == 0)
        {
            gameTip = NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
            gameTip.transform.localPosition = new Vector3(0, 1.04f, 10);
            GameMonsterTip tipLable = gameTip.GetComponent<GameMonsterTip>();
            tipLable.SetContent("碰到我就不能收集了");
            GameGuideManage.GetInstance().guide_Mouse++;
        }
    }

    //检查摧毁
    private bool CheckIsDestroy()
    {
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    //移动判断
    private bool IsMove()
    {
        // Example: with the enemy at x 30 and the camera at x 20 the gap is 10, so it stays put;
        // with the camera at x 23 the gap is 7, which is under 8, so it starts moving.
        return transform.position.x - Camera.main.transform.position.x < moveDistance;
    }

    //飞行星
    public void SpawnFlyStar()
    {
        GameObject cellect2D = Instantiate(Resources.Load("Prefab/Cellect/FlyStar")) as GameObject;
        CellectGoods cellectGoods2D = cellect2D.GetComponent<CellectGoods>();

        if (cellectGoods2D.cellectId == 30007)
        {
            cellectGoods2D.isFlyStarMove = true;
            cellectGoods2D.flyStarPosition = transform.position;
        }
        DestroySelf();
    }

    public void DestroySelf()
    {
        if (gameTip != null)
        {
            Destroy(gameTip);
        }
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }


}
