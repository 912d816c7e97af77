/*
 * Streams the course ahead of the player by repeatedly placing the next batch of terrain and the
 * next batch of obstacles, collectables, enemies and props, all read from LandConfigParseXML lists
 * keyed by the current map id. Awake gathers the parent containers. Start picks the scene type,
 * lays ten opening tiles and starts a polling coroutine. On each tick the coroutine compares the
 * player's distance with the x of the last placed piece and loads more when it is within 14 units.
 * Terrain and elements keep separate batch cursors but share one base x. When every terrain entry
 * of a map has been placed, the base x moves to the last terrain piece and LoadNextMap picks the
 * next id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Road : MonoBehaviour
{
    /// <summary>
    /// Init fills these six parents from GetCommponent.defaultGameObject slots 0 to 5, in
    /// declaration order. Spawned pieces are put under them, so the localPosition values set below
    /// are in the parent's space.
    /// </summary>
    public GameObject road_Parent;          // 地形平台
    public GameObject monster_Parent;       // 游戏怪物 
    public GameObject propInGame;           // 游戏内道具 
    public GameObject corn_Parent;          // 金币 
    public GameObject brick_Parent;         // 金砖
    public GameObject mouse_Parent;         // 小老鼠


    /// <summary>
    /// Found by name in Start. Its landAndBgType (1, 2 or 3) chooses the prefab set in every spawn
    /// switch below; any other value places nothing there.
    /// </summary>
    private GameController gameController;                              // 游戏主控类 
    /// <summary>
    /// Keeps the id of the map most recently taken up. ResetLandConfig copies its section and level
    /// parts into the new id.
    /// </summary>
    string lastLandMap = "";                                            // 上张地图 
    /// <summary>
    /// Starts at -11.52 and grows by 3 per opening tile, so after BeginLand the ten tiles have
    /// covered -11.52 through 15.48.
    /// </summary>
    float beginPosition = -11.52f;                                      // 设置初始地图起始位置 
    /// <summary>
    /// Current map id in the form scene_section_level. It is the key for both the terrain list and
    /// the element list, and Start replaces this default before any lookup.
    /// </summary>
    string testRoand = "1_1_1";                                         //默认地图 
    /// <summary>
    /// Copied from UserInfos.distance on every tick. Both loaders compare it against the x of their
    /// last placed piece.
    /// </summary>
    float curDistance = 0;                                              // 记录当前距离 
    /// <summary>
    /// x of the last terrain piece placed. The next terrain batch loads once curDistance reaches
    /// this minus 14. Starting at 0 means the first check passes for any distance of -14 or more.
    /// </summary>
    float lastLandPositionX = 0;                                        //上一块平台的地图位置 
    /// <summary>
    /// Set after a terrain load and cleared on the following tick. Terrain batches therefore load
    /// at most every other tick.
    /// </summary>
    bool isLoadNextLand = false;                                        // 控制LoadNextLand() 
    /// <summary>
    /// Exclusive end of the terrain range most recently requested. It grows by up to 9 per load
    /// until it reaches the list length.
    /// </summary>
    int startLandIndex = 0;                                             // 开始地图的序列
    int currentLeftLand = 0;
    /// <summary>
    /// One past the last terrain entry placed. When it equals the list length, IsLastLand reports
    /// the map as finished.
    /// </summary>
    int endLandIndex = 0;
    /// <summary>
    /// First entry of the next terrain batch; LoadLand sets it to the end of the batch it just
    /// placed.
    /// </summary>
    int startLandCount = 0;
    /// <summary>
    /// Element counterparts of the terrain cursors above, advanced five entries per load instead of
    /// nine.
    /// </summary>
    int startElementIndex = 0;
    int endElementIndex = 0;
    int startElementCount = 0;
    /// <summary>
    /// Base x added to every element's scaled map x. It is always set together with
    /// tempLandPosition and to the same value, so a map's elements line up with that map's terrain.
    /// </summary>
    float finalElementPosition = 0;
    /// <summary>
    /// Base lift of obstacles and enemies above the map y; several kinds add a further amount on
    /// top.
    /// </summary>
    float monsterTempYOffset = 0.35f;
    /// <summary>
    /// Scratch coordinates, recomputed for every entry before its piece is placed.
    /// </summary>
    float x = 0;
    float y = 0;                                                                                                                 // 实例化地形 
    /// <summary>
    /// Added after the map y has been negated and scaled, so a larger map y means lower in the
    /// scene. For example, map y 520 gives -5.2 + 3.2 = -2.0.
    /// </summary>
    float YOffset = 3.2f;                                                                                                        // y轴偏移量 
    float XOffset = 0;                                                                                                           // x轴偏移量 
    float xOffsetPosition = 0f;                                                                                                  // x轴上的偏移 
    /// <summary>
    /// Map coordinates are divided by this value, so 100 map units make one scene unit.
    /// </summary>
    float rate = 100;                                                                                                            // 根据该值调整x与y的距离 
    /// <summary>
    /// Base x for terrain entries. It is 0 for the first map, then becomes the x of the last piece
    /// of the finished map, or the current distance after ResetLandConfig.
    /// </summary>
    float tempLandPosition = 0f;                                                                                                 // 保持地形不会一直往游戏开始时生成的第一块地形生成 
    /// <summary>
    /// Resource folder prefix for MinCliff, the one terrain piece created with Resources.Load
    /// rather than taken from ItemPool.
    /// </summary>
    string ROAD_PREFAB_RES = "Prefab/Land/Dusk/";

    /// <summary>
    /// Plays the same every-other-tick role for elements that isLoadNextLand plays for terrain.
    /// </summary>
    bool isLoadNextElement = false;                                                                                              // 控制所有自动加载 
    /// <summary>
    /// x of the last element placed. The element loader fires again once curDistance reaches this
    /// minus 14.
    /// </summary>
    float lastElementPositionX = 0f;                                                                                             // 上一组怪物组 
    int startIndex = 0;
    int tempIndex = 0;
    int lastTempIndex = 0;                                                                                                       // 保存上一个组合 
    int currentElementLeftLand = 0;

    /// <summary>
    /// Shift applied to every collectable; with CornXOffset at 0, only the 0.73 lift has an effect.
    /// </summary>
    float CornYOffset = 0.73f;
    float CornXOffset = 0f;

    /// <summary>
    /// Lift of ExtraProp items above their map y.
    /// </summary>
    float ExtraPropYOffset = 0.5f;

    string OBSTACLE_PREFAB_RES = "Prefab/GameMonster/Obstacle/";
    string ENEMY_PREFAB_RES = "Prefab/GameMonster/Enenmy/";
    string CELLECT_PREFAB_RES = "Prefab/Cellect/";

    /// <summary>
    /// Lift used for sunflower enemies in place of monsterTempYOffset.
    /// </summary>
    float enemyYOffset = 0.58f;

    int tempLevelId = 0;

    /// <summary>
    /// Awake runs before Start, so the parents are assigned before BeginLand places anything under
    /// road_Parent.
    /// </summary>
    void Awake()
    {
        Init();
    }
    void Init ()
    {
        // Needs GetCommponent on this same object with at least six defaultGameObject entries; a
        // missing component or a shorter array throws here.
        GetCommponent gc = this.GetComponent<GetCommponent>();
        road_Parent = gc.defaultGameObject[0];
        monster_Parent = gc.defaultGameObject[1];
        propInGame = gc.defaultGameObject[2];
        corn_Parent = gc.defaultGameObject[3];
        brick_Parent = gc.defaultGameObject[4];
        mouse_Parent = gc.defaultGameObject[5];
    }

    /// <summary>
    /// Holds only the most recent opening tile, because each loop pass overwrites it.
    /// </summary>
    GameObject beginLand = null;
    /// <summary>
    /// Places ten pooled mid tiles of the chosen scene under road_Parent at z 5, 3 units apart
    /// starting from beginPosition. Only the y differs per scene.
    /// </summary>
    void BeginLand()
    {
        for (int i = 0; i < 10; i++)
        {
            // For a type outside 1 to 3 no case matches, so nothing is placed, but beginPosition
            // still advances by 3.
            switch (gameController.landAndBgType)
            {
                case 1:
                    beginLand = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_1"));
                    beginLand.transform.localPosition = new Vector3(beginPosition, -2.01f, 5f);
                    break;
                case 2:
                    beginLand = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_Mid_1"));
                    beginLand.transform.localPosition = new Vector3(beginPosition, -2.2f, 5f);
                    break;
                case 3:
                   beginLand = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_Mid_1"));
                    beginLand.transform.localPosition = new Vector3(beginPosition, -2f, 5f);
                    break;
            }
                
            beginPosition += 3;
        }
    }
    /// <summary>
    /// Call order matters here. FirstRandomLandAndBg must set landAndBgType before the map id is
    /// built and before BeginLand reads it. The polling coroutine starts only after the opening
    /// tiles exist.
    /// </summary>
    void Start()
    {
        gameController = GameObject.Find("GameControl").GetComponent<GameController>();
        gameController.FirstRandomLandAndBg();

        // Every run begins at section 1 level 1 of the chosen scene; for example, type 2 gives
        // 2_1_1.
        testRoand = string.Format("{0}{1}", gameController.landAndBgType, "_1_1");            // 默认地图
        // Play game background of music
        gameController.PlayBGMAudio();
        // Saved so that ResetLandConfig can keep section and level when the scene type changes.
        lastLandMap = testRoand;
        BeginLand();

        // Started by its name string, which is what allows StopCoroutine("AddRoad") to halt it.
        StartCoroutine("AddRoad");
    }

    /// <summary>
    /// Loops forever. A yielded wait resumes at most once per frame, so this calls SpawnRoad about
    /// once per frame at usual frame rates.
    /// </summary>
    IEnumerator AddRoad()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.005f);
            SpawnRoad();
        }
    }

    /// <summary>
    /// Restarts terrain and element streaming for a new scene type from the player's current
    /// distance. It removes none of the pieces already placed. All cursors return to 0, and both
    /// base x values plus lastElementPositionX become curDistance. Together with lastLandPositionX
    /// at 0, this makes both distance checks pass on the next tick for non-negative distances.
    /// </summary>
    public void ResetLandConfig (int landAndBgType)
    {

        lastLandPositionX = 0;                                        //上一块平台的地图位置 
        isLoadNextLand = false;                                        // 控制LoadNextLand() 
        startLandIndex = 0;                                             // 开始地图的序列
        currentLeftLand = 0;
        endLandIndex = 0;
        startLandCount = 0;
        startElementIndex = 0;
        endElementIndex = 0;
        startElementCount = 0;
        // Same value as tempLandPosition below, so the elements of the new map start at the same x
        // as its terrain.
        finalElementPosition = curDistance;
        monsterTempYOffset = 0.35f;
        x = 0;
        y = 0;                                                                                                                 // 实例化地形 
        YOffset = 3.2f;                                                                                                        // y轴偏移量 
        XOffset = 0;                                                                                                           // x轴偏移量 
        xOffsetPosition = 0f;                                                                                                  // x轴上的偏移 
        rate = 100;                                                                                                            // 根据该值调整x与y的距离 
        tempLandPosition = curDistance;                                                                                                 // 保持地形不会一直往游戏开始时生成的第一块地形生成 
        ROAD_PREFAB_RES = "Prefab/Land/Dusk/";
        isLoadNextElement = false;                                                                                              // 控制所有自动加载 
        lastElementPositionX = curDistance;                                                                                             // 上一组怪物组 
        startIndex = 0;
        tempIndex = 0;
        lastTempIndex = 0;                                                                                                       // 保存上一个组合 
        currentElementLeftLand = 0;

        CornYOffset = 0.73f;
        CornXOffset = 0f;

        ExtraPropYOffset = 0.5f;

        OBSTACLE_PREFAB_RES = "Prefab/GameMonster/Obstacle/";
        ENEMY_PREFAB_RES = "Prefab/GameMonster/Enenmy/";
        CELLECT_PREFAB_RES = "Prefab/Cellect/";

        enemyYOffset = 0.58f;

        // Replaces only the scene part of lastLandMap. For example, 1_3_2 with type 2 gives 2_3_2.
        // lastLandMap must have at least three parts, and this method leaves it unchanged.
        string[] mapStr = lastLandMap.Split('_');
        mapStr[0] = landAndBgType.ToString();

        testRoand = string.Format("{0}{1}{2}{3}{4}", mapStr[0], '_', mapStr[1], '_', mapStr[2]);            // 默认地图

    }



    /// <summary>
    /// One polling tick. It refreshes curDistance, then, unless CarConfig.isStopLoadLand is set,
    /// runs the terrain loader before the element loader. Because of that order, a map switch made
    /// by the terrain loader is already seen by the element loader on the same tick.
    /// </summary>
    void SpawnRoad()
    {
        curDistance = UserInfos.GetInstance().distance;

        if (!CarConfig.GetInstance().isStopLoadLand)
        {
            LoadNextRoad();
            LoadNextRoadElements();
        }
    }

    /// <summary>
    /// Loads terrain in batches of nine. For example, with 20 entries the first trigger places 0 to
    /// 8, the next 9 to 17, and the third 18 and 19. At that point endLandIndex equals 20 and
    /// CheckIsRandomNextLand switches to the next map.
    /// </summary>
    private void LoadNextRoad()
    {
        // Requires the player to be within 14 units of the last terrain piece's x, and requires
        // that the previous tick did not load.
        if (curDistance >= lastLandPositionX - 14 && isLoadNextLand == false)
        {
            if (startLandIndex <= LandConfigParseXML.GetLandList(testRoand).Count)
            {
                // Entries not yet placed; the batch size is the smaller of this and 9.
                currentLeftLand = LandConfigParseXML.GetLandList(testRoand).Count - endLandIndex;
                if (currentLeftLand >= 9)
                {
                    startLandIndex += 9;
                }
                else
                {
                    startLandIndex += currentLeftLand;
                }
                // Places entries from startLandCount up to startLandIndex - 1.
                LoadLand(startLandIndex);
            }
            // Cleared by the branch below on the next tick, or at once by CheckIsRandomNextLand
            // when the map changes.
            isLoadNextLand = true;

            ///////////////////////// Random next road 
            CheckIsRandomNextLand();
        }
        else if (isLoadNextLand)
        {
            // Reached whenever the load condition fails while the flag is set, so one tick after a
            // load the loader is ready again.
            isLoadNextLand = false;
        }
    }

    /// <summary>
    /// Runs after each terrain load. When the current map's terrain list is used up, it moves both
    /// base x values to the last placed piece and zeroes every terrain and element cursor. It then
    /// makes the id from LoadNextMap current for both loaders.
    /// </summary>
    private void CheckIsRandomNextLand()
    {
        if (IsLastLand())
        {
            finalElementPosition = lastLandPositionX;
            startElementIndex = 0;
            endElementIndex = 0;
            startElementCount = 0;
            tempLandPosition = lastLandPositionX;
            startLandCount = 0;
            startLandIndex = 0;
            endLandIndex = 0;
            testRoand = LoadNextMap();
            lastLandMap = testRoand;
            // Clearing the flag lets the next tick begin the new map instead of spending one tick
            // resetting it.
            isLoadNextLand = false;
        }
    }

    /// <summary>
    /// True once endLandIndex equals the terrain list length, which happens after LoadLand has
    /// placed the final entry of the current map.
    /// </summary>
    private bool IsLastLand()
    {
        if (LandConfigParseXML.GetLandList(testRoand).Count == endLandIndex)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Load land - landCount is count of loading
    /// </summary>
    /// <param name="landCount"></param>
    private void LoadLand(int landCount)
    {
        // Walks terrain entries from startLandCount up to landCount - 1 and places those of type
        // 0. Other types place nothing but are still counted as done. Afterwards, for a non-empty
        // range, endLandIndex and startLandCount both equal landCount, and lastLandPositionX
        // becomes the trigger point for the next batch.
        int index = 0;
        // Declared outside the loop, so after the loop it still refers to the last piece placed.
        GameObject go = null; //要生成的预设
        for (int i = startLandCount; i < landCount; i++)
        {
            //获取地形集合里的数据
            RandomLand tempRandomLand = new RandomLand();
            // Entries are taken in list order from the list stored for the current map id.
            tempRandomLand = LandConfigParseXML.GetLandList(testRoand)[i];
            int tempType = tempRandomLand.type;
            switch (tempType)
            {
                case 0://地形
                    // 地形的坐标 X坐标有偏移，y是从最上面加载起来的
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + tempLandPosition;
                    // Negated because map y counts downward. For example, map y 320 gives -3.2 +
                    // 3.2 = 0.
                    y = -tempRandomLand.y / rate + YOffset;
                    string resource0 = tempRandomLand.resource;
                    // Each scene only accepts its own piece names, plus the shared b, CliffLand
                    // and MinCliff.
                    switch (gameController.landAndBgType)
                    {
                        case 1:
                            // Pieces whose names end in _2 sit 0.4 above the computed y, and the
                            // rest use it as is.
                            switch (resource0)
                            {
                                #region Dusk land
                                case "Dusk_land_End_1":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_End_1"));
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                case "Dusk_land_End_2":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_End_2"));
                                    go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                    break;
                                case "Dusk_land_Mid_1":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_1"));
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                case "Dusk_land_Mid_1_2":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_1_2"));
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                case "Dusk_land_Mid_1_3":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_1_3"));
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                case "Dusk_land_Mid_2":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_2"));
                                    go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                    break;
                                case "Dusk_land_Mid_2_2":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_2_2"));
                                    go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                    break;
                                case "Dusk_land_Mid_2_3":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Mid_2_3"));
                                    go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                    break;
                                case "Dusk_land_Start_1":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Start_1"));
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                case "Dusk_land_Start_2":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Dusk_land_Start_2"));
                                    go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                    break;
                                case "b":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("b"));
                                    go.transform.localPosition = new Vector3(x, y + 0.8f, 5);
                                    break;
                                // Placed 0.6 higher than the computed y and also queued on
                                // UserInfos through AddCliffLandQueueItem, in placement order.
                                case "CliffLand":
                                    go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("CliffLand"));
                                    go.transform.localPosition = new Vector3(x, y + 0.6f, 5);
                                    UserInfos.GetInstance().AddCliffLandQueueItem(go);
                                    break;
                                // Loaded from resources under ROAD_PREFAB_RES and instantiated
                                // instead of pooled. localPosition is assigned after parenting, so
                                // the coordinates are relative to road_Parent.
                                case "MinCliff":
                                    go = Instantiate(Resources.Load(ROAD_PREFAB_RES + resource0)) as GameObject;
                                    go.transform.parent = road_Parent.transform;
                                    go.transform.localPosition = new Vector3(x, y, 5);
                                    break;
                                #endregion
                                // An unmatched name places nothing, and go keeps the previous
                                // piece, so lastLandPositionX then comes from that earlier piece.
                                default:
                                    break;
                            }
                            break;
                        case 2:
                                // Same placement rules as the case above, using this scene's
                                // names; this scene has no Mid_1_2, Mid_1_3, Mid_2_2 or Mid_2_3
                                // pieces.
                                switch (resource0)
                                {
                                    #region Malu Land
                                    case "Malu_land_End_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_End_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Malu_land_End_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_End_2"));
                                        go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                        break;
                                    case "Malu_land_Mid_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_Mid_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Malu_land_Mid_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_Mid_2"));
                                        go.transform.localPosition = new Vector3(x, y+0.4f, 5);
                                        break;
                                    case "Malu_land_Start_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_Start_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Malu_land_Start_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Malu_land_Start_2"));
                                        go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                        break;
                                    case "b":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("b"));
                                        go.transform.localPosition = new Vector3(x, y + 0.8f, 5);
                                        break;
                                    case "CliffLand":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("CliffLand"));
                                        go.transform.localPosition = new Vector3(x, y + 0.6f, 5);
                                        UserInfos.GetInstance().AddCliffLandQueueItem(go);
                                        break;
                                    case "MinCliff":
                                        go = Instantiate(Resources.Load(ROAD_PREFAB_RES + resource0)) as GameObject;
                                        go.transform.parent = road_Parent.transform;
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                        #endregion
                                default:
                                    break;
                                }
                            break;
                        case 3:
                                // Same rules again with this scene's names and the same set of
                                // pieces as the case above.
                                switch (resource0)
                                {
                                    #region Haibin Land
                                    case "Haibin_land_End_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_End_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Haibin_land_End_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_End_2"));
                                        go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                        break;
                                    case "Haibin_land_Mid_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_Mid_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Haibin_land_Mid_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_Mid_2"));
                                        go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                        break;
                                    case "Haibin_land_Start_1":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_Start_1"));
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                    case "Haibin_land_Start_2":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("Haibin_land_Start_2"));
                                        go.transform.localPosition = new Vector3(x, y + 0.4f, 5);
                                        break;
                                    case "b":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("b"));
                                        go.transform.localPosition = new Vector3(x, y + 0.8f, 5);
                                        break;
                                    case "CliffLand":
                                        go = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem("CliffLand"));
                                        go.transform.localPosition = new Vector3(x, y + 0.6f, 5);
                                        UserInfos.GetInstance().AddCliffLandQueueItem(go);
                                        break;
                                    case "MinCliff":
                                        go = Instantiate(Resources.Load(ROAD_PREFAB_RES + resource0)) as GameObject;
                                        go.transform.parent = road_Parent.transform;
                                        go.transform.localPosition = new Vector3(x, y, 5);
                                        break;
                                        #endregion
                                    default:
                                        break;
                                }
                            break;
                    }
                    break;
            }
            // After the loop this equals the exclusive end of the range walked.
            index = i + 1;
        }
        endLandIndex = index;
        startLandCount = landCount;
        // Trigger point for the next terrain batch, read from go, the last piece placed by this
        // call or by an earlier one.
        lastLandPositionX = go.transform.localPosition.x;
    }



    #region New Link XML File - Random Element Monster And Props
    /// <summary>
    /// Same batching scheme as LoadNextRoad, but for obstacles, collectables, enemies and props,
    /// five entries per load. For example, with 12 entries the triggers place 0 to 4, 5 to 9, and
    /// 10 to 11. After that nothing more loads until CheckIsRandomNextLand resets the cursors.
    /// </summary>
    void LoadNextRoadElements()
    {
        if (curDistance >= lastElementPositionX - 14 && isLoadNextElement == false)
        {
            // Fetched again by the current map id on every trigger, so after a map switch the
            // entries come from the new map.
            tempElementList = LandConfigParseXML.GetLandElement(testRoand);
            lastTempIndex = tempIndex;

            // Strictly less than: once every element has been requested, no further call is made
            // for this map.
            if (startElementIndex < tempElementList.Count)
            {
                currentElementLeftLand = tempElementList.Count - endElementIndex;
                // Batch size is the smaller of 5 and the entries not yet placed.
                if (currentElementLeftLand >= 5)
                {
                    startElementIndex += 5;
                }
                else
                {
                    startElementIndex += currentElementLeftLand;
                }
                LoadLandElements(startElementIndex);
            }

            // Cleared on the following tick by the branch below, so element batches also load at
            // most every other tick.
            isLoadNextElement = true;
        }
        else if (isLoadNextElement)
        {
            isLoadNextElement = false;
        }
    }

    /// <summary>
    /// Refreshed by LoadNextRoadElements right before each LoadLandElements call.
    /// </summary>
    List<RandomlandElement> tempElementList;        // 保存可随机的元素 - save the random elements

    /// <summary>
    /// Places element entries from startElementCount up to landElementCount - 1 according to type.
    /// Type 1 is obstacles and bricks, 2 is collectables, 3 is enemies, 4 is a prop with a random
    /// attribute, and 5 is a prop with the attribute named in the entry. Every x uses the terrain
    /// formula with finalElementPosition as the base.
    /// </summary>
    void LoadLandElements(int landElementCount)
    {
        // A range that ends beyond the list places nothing and leaves all element cursors
        // unchanged.
        if (landElementCount > tempElementList.Count)
        {
            return;
        }
        int index = 0;
        GameObject go = null; //要生成的预设
        for (int i = startElementCount; i < landElementCount; i++)
        {
            //获取地形集合里的数据
            RandomlandElement tempRandomLand = new RandomlandElement();
            tempRandomLand = tempElementList[i];

            int tempType = tempRandomLand.type;
            switch(tempType)
            {
                // Pigs and thorns sit 0.35 above the map y, bricks 0.7 and clouds 0.75. Bricks go
                // under brick_Parent and all others under monster_Parent, at z 5.
                case 1:// 障碍物
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                    y = -tempRandomLand.y / rate + YOffset;
                    switch (gameController.landAndBgType)
                    {
                        case 1:
                            string resource1 = tempRandomLand.resource;
                            // Any name without a case here places nothing; only the thorn name
                            // differs per scene: Z-trap, MaluThorn or HaibinThorn.
                            switch (resource1)
                            {
                                case "Z-babyPig":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("BabyPig"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "Z-colorBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("ColorBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-goldBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("GoldBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-leiyun":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LeiYun"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "Z-lightingCloud":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LightingCloud"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "Z-trap":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Thorn"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                            }
                            break;
                        case 2:
                            string resource2 = tempRandomLand.resource;
                            // A thorn name from another scene, such as Z-trap, places nothing
                            // here.
                            switch (resource2)
                            {
                                case "Z-babyPig":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("BabyPig"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "Z-colorBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("ColorBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-goldBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("GoldBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-leiyun":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LeiYun"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "Z-lightingCloud":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LightingCloud"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "MaluThorn":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("MaluThorn"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                            }
                            break;
                        case 3:
                            string resource3 = tempRandomLand.resource;
                            switch (resource3)
                            {
                                case "Z-babyPig":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("BabyPig"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "Z-colorBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("ColorBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-goldBrick":
                                    go = NGUITools.AddToChild(brick_Parent, ItemPool.GetInstance().GetItem("GoldBrick"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.35f, 5);
                                    break;
                                case "Z-leiyun":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LeiYun"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "Z-lightingCloud":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LightingCloud"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.4f, 5);
                                    break;
                                case "HaibinThorn":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("HaibinThorn"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                            }
                            break;
                    }
                    break;
                // Collectables are the same in every scene. They go under corn_Parent at z 10,
                // behind the z 5 terrain and monsters, and sit 0.73 above the map y. The entry
                // name Corn maps to the pool item CommonCorn.
                case 2:// 金币 - cron
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                    y = -tempRandomLand.y / rate + YOffset;
                    string resource4 = tempRandomLand.resource;
                    switch (resource4)
                    {
                        case "Apple":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("Apple"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "Banana":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("Banana"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "ColorCorn":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("ColorCorn"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "Corn":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("CommonCorn"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "CornHeap":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("CornHeap"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "FlyStar":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("FlyStar"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        case "Watermelon":
                            go = NGUITools.AddToChild(corn_Parent, ItemPool.GetInstance().GetItem("Watermelon"));
                            go.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                            break;
                        default:
                            break;
                    }
                    break;
                // Enemy lifts above the map y are: flying chicken 0.6, mouse 0.85 (under
                // mouse_Parent), stolen mouse 0.35 and tornado 0.15. Sunflowers use enemyYOffset,
                // 0.58, plus 0.1 in scene 1.
                case 3:
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                    y = -tempRandomLand.y / rate + YOffset;
                    switch (gameController.landAndBgType)
                    {
                        case 1:
                            string resource6 = tempRandomLand.resource;
                            switch (resource6)
                            {
                                case "D-flychicken":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("FlyChicken"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.25f, 5);
                                    break;
                                case "D-mouse":
                                    go = NGUITools.AddToChild(mouse_Parent, ItemPool.GetInstance().GetItem("LittleMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.5f, 5);
                                    break;
                                case "D-stolenMouse":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LittleStolenMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "D-sunFlower":
                                    // Sunflower and tornado use a pool item specific to each
                                    // scene, while the other three enemies share pool items across
                                    // scenes.
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("DuskSunFlower"));
                                    go.transform.localPosition = new Vector3(x, y + enemyYOffset + 0.1f, 5);
                                    break;
                                case "D-tornado":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("DuskTornado"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset - 0.2f, 5);
                                    break;
                            }
                            break;
                        case 2:
                            string resource7 = tempRandomLand.resource;
                            switch (resource7)
                            {
                                case "D-flychicken":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("FlyChicken"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.25f, 5);
                                    break;
                                case "D-mouse":
                                    go = NGUITools.AddToChild(mouse_Parent, ItemPool.GetInstance().GetItem("LittleMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.5f, 5);
                                    break;
                                case "D-stolenMouse":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LittleStolenMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "D-sunFlower":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("MaluSunFlower"));
                                    go.transform.localPosition = new Vector3(x, y + enemyYOffset, 5);
                                    break;
                                case "D-tornado":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("MaluTornado"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset - 0.2f, 5);
                                    break;
                            }
                            break;
                        case 3:
                            string resource8 = tempRandomLand.resource;
                            switch (resource8)
                            {
                                case "D-flychicken":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("FlyChicken"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.25f, 5);
                                    break;
                                case "D-mouse":
                                    go = NGUITools.AddToChild(mouse_Parent, ItemPool.GetInstance().GetItem("LittleMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset + 0.5f, 5);
                                    break;
                                case "D-stolenMouse":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("LittleStolenMouse"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5);
                                    break;
                                case "D-sunFlower":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("HaiBinSunFlower"));
                                    go.transform.localPosition = new Vector3(x, y + enemyYOffset, 5);
                                    break;
                                case "D-tornado":
                                    go = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("HaiBinTornado"));
                                    go.transform.localPosition = new Vector3(x, y + monsterTempYOffset - 0.2f, 5);
                                    break;
                            }
                            break;
                    }
                    break;
                // Not pooled: a fresh ExtraProp is instantiated through ResManager, parented under
                // propInGame and given an attribute string from RandomEventInGame. It is then
                // placed 0.5 above the map y at z 10.
                case 4://额外道具 - ExtraProp 
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                    y = -tempRandomLand.y / rate + YOffset;

                    go = Instantiate(ResManager.Load("Prefab/ExtraProp/ExtraProp")) as GameObject;
                    go.transform.parent = propInGame.transform;
                    string resource9 = RandomEventInGame.GetInstance().GetRandomValue();
                    // Requires the loaded prefab to carry AwardPropInGame; the attribute is set
                    // before the position.
                    go.GetComponent<AwardPropInGame>().SetPropAttribute(resource9);
                    go.transform.localPosition = new Vector3(x, y + ExtraPropYOffset, 10);

                    break;
                // Same as type 4, except the attribute comes from the entry's own resource name
                // rather than a random pick.
                case 5://指定生成道具 ExtraProp - specify the extraprop 
                    x = (tempRandomLand.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                    y = -tempRandomLand.y / rate + YOffset;

                    go = Instantiate(ResManager.Load("Prefab/ExtraProp/ExtraProp")) as GameObject;
                    go.transform.parent = propInGame.transform;
                    string resource10 = tempRandomLand.resource;
                    go.GetComponent<AwardPropInGame>().SetPropAttribute(resource10);
                    go.transform.localPosition = new Vector3(x, y + ExtraPropYOffset, 10);
                    break;
            }

            index = i + 1;
        }
        // After a non-empty range this equals landElementCount, just like startElementCount below.
        endElementIndex = index;
        startElementCount = landElementCount;
        // Next trigger point for elements, read from go, the last element placed by this call or
        // by an earlier one.
        lastElementPositionX = go.transform.localPosition.x;
    }
    #endregion


    #region New Random Level Design By XML File
    /// <summary>
    /// Picks the next map id (scene_type_level_num) after the current one
    /// </summary>
    /// <returns></returns>
    string LoadNextMap()
    {
        // Splits the current id and, for sections 1 to 5, moves to the next level while it stays
        // within UserInfos.roadType_Count for that section. Otherwise it moves to level 1 of the
        // next section. For example, with roadType_Count[1] at 3, 1_1_2 becomes 1_1_3 and 1_1_3
        // becomes 1_2_1. The scene part is carried over unchanged.
        string map = null;
        string[] strs = testRoand.Split('_');
        // int.Parse throws on a part that is not a number, so every id must keep the numeric
        // scene_section_level form.
        int scene_Type = int.Parse(strs[0]);

        int sectionType = int.Parse(strs[1]);
        int sectionLevel = int.Parse(strs[2]);
        switch (sectionType)
        {
            case 1:
                // 难度1 - difficulty 
                if (sectionLevel <= UserInfos.GetInstance().roadType_Count[1])
                {
                    sectionLevel++;
                    // 注意！！！ not set tempLevelId
                    if (sectionLevel > UserInfos.GetInstance().roadType_Count[1])
                    {
                        // Past the last level of section 1, play continues at section 2 level 1.
                        map = CurrentRoadXMLType(scene_Type, 2, 1);
                         
                    }
                    else
                    {
                        map = CurrentRoadXMLType(scene_Type, 1, sectionLevel);
                    }
                }
                break;
            case 2:
                // 难度2 - difficulty2
                if (sectionLevel <= UserInfos.GetInstance().roadType_Count[2])
                {
                    tempLevelId = 2;
                    sectionLevel++;
                    if (sectionLevel > UserInfos.GetInstance().roadType_Count[2])
                    {
                        map = CurrentRoadXMLType(scene_Type, 3, 1);
                    }
                    else
                    {
                        map = CurrentRoadXMLType(scene_Type, 2, sectionLevel);
                    }

                }
                break;
            case 3:
                // 难度3 - difficulty3
                if (sectionLevel <= UserInfos.GetInstance().roadType_Count[3])
                {
                    tempLevelId = 3;
                    sectionLevel++;
                    if (sectionLevel > UserInfos.GetInstance().roadType_Count[3])
                    {
                        map = CurrentRoadXMLType(scene_Type, 4, 1);
                    }
                    else
                    {
                        map = CurrentRoadXMLType(scene_Type, 3, sectionLevel);
                    }
                }
                break;
            case 4:
                // 难度4 - difficulty4
                if (sectionLevel <= UserInfos.GetInstance().roadType_Count[4])
                {
                    tempLevelId = 4;
                    sectionLevel++;
                    if (sectionLevel > UserInfos.GetInstance().roadType_Count[4])
                    {
                        map = CurrentRoadXMLType(scene_Type, 5, 1);
                    }
                    else
                    {
                        map = CurrentRoadXMLType(scene_Type, 4, sectionLevel);
                    }
                }
                break;
            // Section 5 moves back to section 4 rather than forward. Once section 4 is reached,
            // play alternates between full runs of sections 4 and 5.
            case 5:
                // 难度5 - difficulty5
                if (sectionLevel <= UserInfos.GetInstance().roadType_Count[5])
                {
                    tempLevelId = 5;
                    sectionLevel++;
                    if (sectionLevel > UserInfos.GetInstance().roadType_Count[5])
                    {
                        // Past the last level of section 5 the id becomes scene_4_1; for example,
                        // 3_5_N gives 3_4_1.
                        map = CurrentRoadXMLType(scene_Type, 4, 1);
                    }
                    else
                    {
                        map = CurrentRoadXMLType(scene_Type, 5, sectionLevel);
                    }
                }
                break;
        }
        // Still null when no case above assigned a value.
        return map;
    }

    /// <summary>
    /// Builds an id in the map-list key format; for example, scene 2, section 3, level 1 gives
    /// 2_3_1.
    /// </summary>
    string CurrentRoadXMLType(int sceneType, int levelType, int levelNum)
    {
        return string.Format("{0}_{1}_{2}", sceneType, levelType, levelNum);
    }
    #endregion

}
