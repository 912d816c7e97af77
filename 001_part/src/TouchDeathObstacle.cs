/*
 * Handles a pooled obstacle that sits in place and is recovered to ItemPool once it is more than
 * 20 units behind the camera. Awake reads the obstacle id, and Start loads its type and lifetime
 * from ObstacleParseXML. ShowAward turns the configured drop list into score and scattered small
 * items and then recovers the obstacle. ShowGuideTips attaches a one-time warning tip for ids
 * 60003 and 60005. SpawnFlyStar and ShowAward both end in DestroySelf, which removes any tip
 * before recovery.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 遇到死亡的障碍物(遇到障碍掉落爆款)
/// </summary>
public class TouchDeathObstacle : MonoBehaviour
{
    private ObstacleEntity obstacleEntity;//当前障碍物对象

    private int obstacleId = 0; //当前障碍物类型
    private int obstacleType = 0;
    private int existType = 0;     //生命

    private int cellectId = 0;   //奖励道具ID
    private int cellectCount = 0; //奖励道具数量
    private GameObject gameTip; //Tips

    void Awake()
    {
        Init();
    }

    //初始化
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        obstacleId = getCommponent.defaultIntVale[0];
    }

    void Start()
    {
        // Start runs once per component, so a pooled obstacle keeps the entity loaded on its first
        // use.
        obstacleEntity = ObstacleParseXML.GetObstacleEntityById(obstacleId);
        obstacleType = obstacleEntity.obstacleType;
        existType = obstacleEntity.existType;
    }

    void Update()
    {
        // Checking only on every 40th frame keeps the camera comparison cheap; recovery can lag by
        // up to 39 frames.
        if (Time.frameCount % 40 == 0)
        {
            if (CheckIsDestroy())
            {
                DestroySelf();
            }
        }
    }

    //检查摧毁
    private bool CheckIsDestroy()
    {
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    //遇到障碍掉落道具(新手)
    public void ShowAward()
    {
        // Unlike GetScoreObstacle, the drop list is read straight from the entity, so ShowAward
        // needs Start to have loaded obstacleEntity.
        List<ObstacleDropAwardEntity> listDropAward = obstacleEntity.dropAward;
        int dropAwardCount = listDropAward.Count;
        for (int i = 0; i < dropAwardCount; i++)
        {
            ObstacleDropAwardEntity entity = listDropAward[i];
            switch (entity.type)
            {
                case 1:
                    // Type 1 adds the unscaled count to the score; the floating label is taken
                    // from ItemPool and placed at z 10.
                    UserInfos.GetInstance().currentScore += entity.count;

                    GameObject go = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"), (ItemPool.GetInstance().GetItem("HeadScore")));
                    go.transform.position = new Vector3(transform.position.x, transform.position.y, 10);
                    HeadScore _headScore = go.transform.GetComponent<HeadScore>();
                    _headScore.SetLabel(entity.count);
                    break;
                case 2:
                    cellectId = entity.cellectId;
                    // The count is stored in a field because SetNewDropGoods reads cellectCount
                    // instead of taking it as a parameter.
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
                            // The fly star (30007) spawns only if SkillConfig allows it; unknown
                            // ids spawn nothing.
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
            // The integer Random.Range gives an x offset of 6, 7 or 8, and the float form gives a
            // y offset from -1 to 1.2. For example, an obstacle at (10, 2) can drop an item at
            // (17, 2.5).
            cellect2D.transform.position = new Vector3(transform.position.x + Random.Range(6, 9), transform.position.y + Random.Range(-1f, 1.2f), transform.position.z);
            // Dropped items are shrunk to 0.3 of the prefab's scale.
            cellect2D.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        }
    }

    //飞行星
    public void SpawnFlyStar()
    {
        GameObject cellect2D = Instantiate(Resources.Load("Prefab/Cellect/FlyStar")) as GameObject;
        CellectGoods cellectGoods2D = cellect2D.GetComponent<CellectGoods>();

        // Flight is set up only if the loaded prefab reports id 30007; the obstacle is recovered
        // either way.
        if (cellectGoods2D.cellectId == 30007)
        {
            cellectGoods2D.isFlyStarMove = true;
            cellectGoods2D.flyStarPosition = transform.position;
        }
        DestroySelf();
    }

    public void ShowGuideTips()
    {
        // Each obstacle id has its own guide counter, so the two warnings are shown independently,
        // once each while their counter is 0.
        switch (obstacleId)
        {
            case 60003:
                if (GameGuideManage.GetInstance().guide_LeiYun == 0)
                {
                    gameTip = NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
                    gameTip.transform.localPosition = new Vector3(0.75f, 1.14f, 10);
                    GameMonsterTip tipLable = gameTip.GetComponent<GameMonsterTip>();
                    tipLable.SetContent("别碰我，碰我即死");
                    GameGuideManage.GetInstance().guide_LeiYun++;
                }
                break;
            case 60005:
                if (GameGuideManage.GetInstance().guide_LeiQiu == 0)
                {
                    gameTip = NGUITools.AddToChild(gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);
                    gameTip.transform.localPosition = new Vector3(0.56f, 1.29f, 10);
                    GameMonsterTip tipLable = gameTip.GetComponent<GameMonsterTip>();
                    tipLable.SetContent("别碰我，碰我即死");
                    GameGuideManage.GetInstance().guide_LeiQiu++;
                }
                break;
        }
    }

    public void DestroySelf()
    {
        // The tip is a child of this object, so it is destroyed here before the obstacle goes back
        // to the pool.
        if (gameTip != null)
        {
            Destroy(gameTip);
        }
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
