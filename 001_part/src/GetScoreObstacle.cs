/*
 * Handles a stationary pooled obstacle that gives its configured rewards when ShowAward is called.
 * It is recovered to ItemPool once it is more than 20 units behind the camera. Awake reads the
 * obstacle id and the BoxCollider2D, and Start loads type, lifetime and drop list from
 * ObstacleParseXML. ShowAward walks the drop list, adds score or spawns items, and then recovers
 * the object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 可加分的障碍物(掉落道具—云朵)
/// </summary>
public class GetScoreObstacle : MonoBehaviour
{
    private ObstacleEntity obstacleEntity;//当前障碍物对象
    private BoxCollider2D box2D;                  //获取2DBoxCollider组件

    public int obstacleId = 0; //当前障碍物类型
    private int obstacleType = 0;   
    private int existType = 0;     //生命
    private List<ObstacleDropAwardEntity> dropAward = new List<ObstacleDropAwardEntity>(); //掉落奖励
    private int cellectId = 0;   //奖励道具ID
    private int cellectCount = 0; //奖励道具数量

    void Awake()
    {
        Init();
    }

    //初始化
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        // The id from the first defaultIntVale slot must be set before Start, which uses it for
        // the lookup.
        obstacleId = getCommponent.defaultIntVale[0];
        box2D = gameObject.GetComponent<BoxCollider2D>();
    }

    void Start()
    {

        obstacleEntity = ObstacleParseXML.GetObstacleEntityById(obstacleId);
        obstacleType = obstacleEntity.obstacleType;
        existType = obstacleEntity.existType;
        dropAward = obstacleEntity.dropAward;
    }

    void Update()
    {
        // The off-screen check runs only on every 40th frame; it fires once the obstacle is more
        // than 20 units left of the camera.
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

    //奖杯障碍物掉落奖励
    public void ShowAward()
    {
        // Drops are read from obstacleEntity rather than the cached dropAward, so Start must have
        // run before ShowAward.
        List<ObstacleDropAwardEntity> listDropAward = obstacleEntity.dropAward;
        int dropAwardCount = listDropAward.Count;
        for (int i = 0; i < dropAwardCount; i++)
        {
            ObstacleDropAwardEntity entity = listDropAward[i];
            // Type 1 adds entity.count to the score and shows a floating label; type 2 spawns
            // items; any other type is skipped.
            switch (entity.type)
            {
                case 1:
                    UserInfos.GetInstance().currentScore += entity.count;

                    GameObject go = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"), (ItemPool.GetInstance().GetItem("HeadScore")));
                    // This label keeps the obstacle's own z, whereas the enemy scripts place
                    // theirs at z 10.
                    go.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                    HeadScore score = go.transform.GetComponent<HeadScore>();
                    score.SetLabel(entity.count);
                    break;
                case 2:
                    cellectId = entity.cellectId;
                    // cellectCount controls how many copies SetNewDropGoods creates; a count of 0
                    // spawns none.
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

        DestroySelf();
    }

    private void SetNewDropGoods(string cellectName)
    {
        for (int i = 0; i < cellectCount; i++)
        {
            GameObject cellect2D = Instantiate(Resources.Load(cellectName)) as GameObject;
            CellectGoods cellectGoods2D = cellect2D.GetComponent<CellectGoods>();

            // Items spawn where the prefab places them; only id 30007 is sent flying from this
            // obstacle's position.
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
