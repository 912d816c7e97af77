/*
 * Streams road segments and their items into the scene ahead of the player. A coroutine polls
 * about once a frame and reads the travelled distance on each tick. When that distance comes
 * within 14 units of the last placed land or element, it places the next batch, up to 9 land rows
 * or up to 5 element rows, from the layout chosen by InitCurParm. Land and element batches advance
 * separate cursors over the same layout, keyed by a name such as "2_3". Once every land row is
 * consumed, the cursors reset, the new layout is offset to the last land x, and a fresh weighted
 * random layout is picked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestNewRoad : MonoBehaviour {
    /// <summary>
    /// Awake overwrites these four parents from GetCommponent, so values set in the inspector do
    /// not survive.
    /// </summary>
    public GameObject road_Parent;
    public GameObject monster_Parent;
    public GameObject propInGame;
    public GameObject corn_Parent;

    /// <summary>
    /// SumWeight is the running total of the seven weights. WeightList holds the cumulative sums
    /// that InitCurParm uses for its weighted pick.
    /// </summary>
    private int SumWeight;
    private List<int> WeightList;
    private List<int> TimesList;
    private int randomNum;
    /// <summary>
    /// Together, levelIndex and elementIndex name the layout, for example "2_3", which is looked up
    /// in LandConfigParseXML.
    /// </summary>
    private int levelIndex = 0;
    private int elementIndex = 0;

    private NewLandEntity tempNewLandEntity;

    /// <summary>
    /// Layout coordinates are divided by rate, so a row x of 1200 becomes 12 units. YOffset lifts
    /// every row, and row y is negated, so larger values sit lower.
    /// </summary>
    private float rate = 100f;
    private float YOffset = 3.2f;
    private float XOffset = 0f;
    private float xOffsetPosition = 0f;
    private float x = 0f;
    private float y = 0f;
    private float ExtraPropYOffset = 0.31f;
    private float CornYOffset = 0.35f;
    private float scale = 0f;

    /// <summary>
    /// Set for one tick after a batch loads and cleared on the next tick, so at most every other
    /// tick can load a batch.
    /// </summary>
    private bool isLoadNextLand = false;
    private bool isLoadNextElement = false;
    /// <summary>
    /// startLandIndex is the exclusive end of the latest land batch, and startLandCount is where
    /// the next batch begins. The element cursors mirror this pair.
    /// </summary>
    private int startLandIndex = 0;
    private int startElementIndex = 0;

    /// <summary>
    /// x of the last placed land and the last placed element. The next batch loads when distance
    /// reaches that x minus 14.
    /// </summary>
    private float lastLandPositionX = 0f;
    private float lastElementPositionX = 0f;
    private float curDistance = 0f;
    private float addMidSceneDisTimes = 1146f;
    private int addedMidSceneNum = 0;

    private int currentLeftLand = 0;
    private int currentElementLeftLand = 0;
    public bool isMidScene = false;
    private float secondYOffset = 0.8f;

    private bool isChangeBg = false;
    private string temoLandName = null;
    private int startIndex = 0;
    private int tempIndex = 0;
    private int lastTempIndex = 0;
    private int finalLandIndex = 0;
    private int endLandIndex = 0;
    /// <summary>
    /// tempLandPosition shifts land rows and finalElementPosition shifts element rows. Both are set
    /// to the last land x when a new layout starts.
    /// </summary>
    private float tempLandPosition = 0f;
    private int endElementIndex = 0;
    private int startLandCount = 0;
    private int startElementCount = 0;

    private bool isChangeScene = false;
    private int midSceneDistance = 3000;
    private float finalElementPosition = 0f;

    private float monsterTempYOffset = 0f;

    private ArrayList sceneRandomList;
    private GameObject tempCorn = null;
    private List<RandomlandElement> tempElementList;

    private void Awake() {
        Init();
    }

    /// <summary>
    /// Runs in Awake, before Start, so the parents are set before the first batch loads. Indices 0
    /// to 3 must match the GetCommponent list.
    /// </summary>
    private void Init() {
        GetCommponent comp = this.GetComponent<GetCommponent>();
        road_Parent = comp.defaultGameObject[0];
        monster_Parent = comp.defaultGameObject[1];
        propInGame = comp.defaultGameObject[2];
        corn_Parent = comp.defaultGameObject[3];
    }

    /// <summary>
    /// Picks the first layout before the coroutine starts, so the first batch has a key to look up.
    /// </summary>
    void Start() {
        InitCurParm();
        this.sceneRandomList = new ArrayList(){1,2,3,4};
        this.StartCoroutine("AddRoad");
    }

    /// <summary>
    /// WaitForSeconds resumes at most once per frame, so with 0.005 s this runs FixedUpdates
    /// roughly every frame. The loop never ends, so it keeps running until the object is destroyed
    /// or deactivated.
    /// </summary>
    private IEnumerator AddRoad() {
        while (true) {
            this.FixedUpdates();
            yield return new WaitForSeconds(0.005f);
        }
    }

    /// <summary>
    /// Picks the next layout by weight. The seven weights are stored as running totals, and a
    /// random number from 0 to SumWeight selects the first total above it. Example: weights
    /// 5,0,15,0,0,0,0 give totals 5,5,20,20,20,20,20, and randomNum 7 picks index 2. A zero weight
    /// never wins, because its total equals the one before it.
    /// </summary>
    private void InitCurParm() {
        SumWeight = 0;
        WeightList = new List<int>();
        TimesList = new List<int>();
        tempNewLandEntity =  NewLandParseXML.GetLand(NewLandParseXML.index);
        TimesList.Add(tempNewLandEntity.times0);
        TimesList.Add(tempNewLandEntity.times1);
        TimesList.Add(tempNewLandEntity.times2);
        TimesList.Add(tempNewLandEntity.times3);
        TimesList.Add(tempNewLandEntity.times4);
        TimesList.Add(tempNewLandEntity.times5);
        TimesList.Add(tempNewLandEntity.times6);
        WeightList.Add(SumWeight += tempNewLandEntity.weight0);
        WeightList.Add(SumWeight += tempNewLandEntity.weight1);
        WeightList.Add(SumWeight += tempNewLandEntity.weight2);
        WeightList.Add(SumWeight += tempNewLandEntity.weight3);
        WeightList.Add(SumWeight += tempNewLandEntity.weight4);
        WeightList.Add(SumWeight += tempNewLandEntity.weight5);
        WeightList.Add(SumWeight += tempNewLandEntity.weight6);
        
        // Random.value can be 1, which makes randomNum equal SumWeight. In that case, as when
        // every weight is zero, no total exceeds randomNum and levelIndex and elementIndex keep
        // their previous values.
        randomNum = (int)(UnityEngine.Random.value * SumWeight);

        for (int i = 0; i < WeightList.Count; i++) {
            if (WeightList[i] > randomNum) {
                // Every case from 0 to 11 does the same thing: levelIndex takes the matched slot
                // and elementIndex takes a random 1, 2 or 3, since Random.Range with ints excludes
                // the upper bound. Any other index leaves both values unchanged.
                switch (NewLandParseXML.index) {
                    case 0:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 1:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 2:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 3:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 4:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 5:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 6:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 7:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 8:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 9:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 10:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                    case 11:
                        levelIndex = i;
                        elementIndex = Random.Range(1, 4);
                        break;
                }
                // Stops at the first running total that exceeds randomNum.
                break;
            }
        }
    }

    /// <summary>
    /// Builds the key that selects both the land list and the element list; for example, levelIndex
    /// 2 and elementIndex 3 give "2_3".
    /// </summary>
    private string GetLevelSplitName() {
        return string.Format("{0}{1}{2}", new object[] {
            levelIndex,
            "_",
            elementIndex
        });
    }

    /// <summary>
    /// Called by AddRoad on each tick and does nothing while the game is paused. Land is handled
    /// before elements, so when LoadNextLand resets the layout, LoadNextLandElements sees the new
    /// key and cleared cursors in the same tick.
    /// </summary>
    private void FixedUpdates() {
        if (TempValue.GetInstance().isGamePause) {
            return;
        }
        curDistance = UserInfos.GetInstance().distance;
        this.LoadNextLand();
        this.LoadNextLandElements();
    }

    private void LoadNextLand() {
        // Triggers when the player is within 14 units of the last placed land. Example: with
        // lastLandPositionX at 40, the next batch loads at distance 26.
        if (this.curDistance >= this.lastLandPositionX - 14f && !this.isLoadNextLand) {
            this.temoLandName = GetLevelSplitName();
            // Uses <=, so a call made after every row is consumed still passes; currentLeftLand is
            // then 0 and LoadLand places nothing.
            if (this.startLandIndex <= LandConfigParseXML.GetLandList(GetLevelSplitName()).Count) {
                // The batch size is measured from startLandIndex, which counts every row, placed
                // or skipped.
                currentLeftLand = LandConfigParseXML.GetLandList(GetLevelSplitName()).Count - startLandIndex;
                // A batch holds at most 9 rows: with 20 rows, the batch ends move to 9, then 18,
                // then 20.
                if (currentLeftLand >= 9) {
                    this.startLandIndex += 9;
                }
                else {
                    this.startLandIndex += currentLeftLand;
                }
                this.LoadLand(this.startLandIndex);
            }
            this.isLoadNextLand = true;
            // Runs right after the batch so that a finished layout is replaced at once, without
            // waiting for another trigger.
            this.CheckIsRandomNextLand();
        }
        else {
            if (this.isLoadNextLand) {
                // Clearing the flag here makes the tick after a load a cooldown tick, whether or
                // not the distance condition still holds.
                this.isLoadNextLand = false;
            }
        }
    }

    /// <summary>
    /// When the land cursor has reached the end of the list, this clears the land and element
    /// cursors. It anchors both position offsets at the last land x, so the next layout continues
    /// where this one ended, and then picks a new layout. isLoadNextLand is cleared so the next
    /// tick can load immediately.
    /// </summary>
    private void CheckIsRandomNextLand() {
        if (this.IsLastLand()) {
            this.finalElementPosition = this.lastLandPositionX;
            this.startElementIndex = 0;
            this.endElementIndex = 0;
            this.startElementCount = 0;
            this.tempLandPosition = this.lastLandPositionX;
            this.startLandCount = 0;
            this.startLandIndex = 0;
            this.endLandIndex = 0;
            this.InitCurParm();
            this.isLoadNextLand = false;
        }
    }

    private void LoadNextLandElements() {
        if (this.curDistance >= this.lastElementPositionX - 14f && !this.isLoadNextElement) {
            // The element list is fetched again on every trigger, so a new layout picked by
            // InitCurParm takes effect here without further steps.
            tempElementList = LandConfigParseXML.GetLandElement(GetLevelSplitName());
            this.lastTempIndex = this.tempIndex;
            if (this.startElementIndex < tempElementList.Count) {
                // Remaining rows are counted from endElementIndex, which after a batch equals
                // startElementIndex, because every element row advances num regardless of its
                // type. Example: 12 rows give batch ends of 5, 10 and 12, after which nothing
                // loads until the cursors reset.
                currentElementLeftLand = tempElementList.Count - endElementIndex;
                if (currentElementLeftLand >= 5) {
                    this.startElementIndex += 5;
                }
                else {
                    this.startElementIndex += currentElementLeftLand;
                }
                this.LoadLandElements(this.startElementIndex);
            }
            // Set even when no rows remain, so once the list is exhausted the trigger only toggles
            // this flag until the next layout resets the cursors.
            this.isLoadNextElement = true;
        }
        else {
            if (this.isLoadNextElement) {
                this.isLoadNextElement = false;
            }
        }
    }

    /// <summary>
    /// True when the land cursor has reached the row count of the current layout. It is checked
    /// right after each land batch.
    /// </summary>
    private bool IsLastLand() {
        if (LandConfigParseXML.GetLandList(GetLevelSplitName()).Count == this.startLandIndex) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// True when endElementIndex has reached the number of rows in the current element list.
    /// </summary>
    private bool IsLastElement() {
        if (tempElementList.Count == this.endElementIndex) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Places land rows from startLandCount up to landCount, exclusive. Only rows of type 0 are
    /// placed; other rows are skipped but still consumed, because startLandCount jumps to landCount
    /// at the end.
    /// </summary>
    private void LoadLand(int landCount) {
        int num = 0;
        GameObject gameObject = null;
        RandomLand randomLand = new RandomLand();
        for (int i = this.startLandCount; i < landCount; i++) {
            randomLand = LandConfigParseXML.GetLandList(GetLevelSplitName())[i];
            int row = randomLand.type;
            if (row != 0) {
                continue;
            } else {
                // Example with XOffset and xOffsetPosition at 0: row x 1200 and tempLandPosition
                // 30 give x 42, and row y 100 gives y -1 + 3.2 = 2.2.
                x = ((float)randomLand.x - XOffset) / rate - xOffsetPosition + tempLandPosition;
                y = -(float)randomLand.y / rate + YOffset;
                string curLandTypeName = randomLand.resource;
                GameObject lastPlaced = gameObject;
                // Land type 0 uses the resource name as the prefab key. Type 2 maps each Dusk_
                // name to the matching Ground_ prefab and keeps Cliff and MinCliff as they are.
                // Any other name under type 2, or any other land type, places nothing and leaves
                // gameObject pointing at the previous object.
                switch (TempValue.GetInstance().curLandType) {
                    case 0:
                        gameObject = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(curLandTypeName));
                        gameObject.transform.localPosition = new Vector3(x, y, 5f);
                        break;
                    case 2:
                        switch (curLandTypeName) {
                            case "Dusk_land_End_1":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_End_1"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_End_2":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_End_2"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_1":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_1"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_1_2":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_1_2"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_1_3":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_1_3"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_2":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_2"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_2_2":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_2_2"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Mid_2_3":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Mid_2_3"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Start_1":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Start_1"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Dusk_land_Start_2":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Ground_land_Start_2"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "Cliff":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("Cliff"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                            case "MinCliff":
                                gameObject = NGUITools.AddToChild(this.road_Parent, ItemPool.GetInstance().GetItem("MinCliff"));
                                gameObject.transform.localPosition = new Vector3(x, y, 5f);
                                break;
                        }
                        break;
                }
                // The comparison with lastPlaced hides the renderer only on an object placed for
                // this row. Cliff.Update turns a hidden renderer back on before recycling the
                // object.
                if ((curLandTypeName == "MinCliff" || curLandTypeName == "Cliff") && gameObject != lastPlaced) {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
                // endLandIndex ends up one past the last placed type-0 row, or 0 if no such row
                // was placed in this batch.
                num = i + 1;
            }
        }
        this.endLandIndex = num;
        // The next batch starts where this batch's range ended, including any skipped rows.
        this.startLandCount = landCount;

        // Uses the last object placed. If no type-0 row was placed in this batch, the previous
        // position is kept.
        if (gameObject != null) {
            this.lastLandPositionX = gameObject.transform.localPosition.x;
        }
    }

    /// <summary>
    /// Places element rows from startElementCount up to landElementCount; the guard skips any batch
    /// whose end would pass the end of the list. Unlike land, every row advances num whatever its
    /// type, and positions are offset by finalElementPosition instead of tempLandPosition.
    /// </summary>
    private void LoadLandElements(int landElementCount) {
        if (landElementCount <= tempElementList.Count) {
            int num = 0;
            GameObject gameObject = null;
            for (int i = this.startElementCount; i < landElementCount; i++) {
                RandomlandElement p = new RandomlandElement();
                p = tempElementList[i];
                // Type 1 places an obstacle chosen by resource and land type, type 2 places a corn
                // item, and types 4 and 5 place an ExtraProp. Any other type places nothing.
                switch (p.type) {
                    case 1:
                        x = ((float)p.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                        y = -(float)p.y / rate + YOffset;
                        string font = p.resource;
                        if (font != null) {
                            
                            // Each resource maps to one prefab per land type from 0 to 3 and is
                            // scaled by the pool's stored scale for that prefab. An unknown
                            // resource or land type places nothing.
                            switch (font) {
                                case "mouse":
                                    switch (TempValue.GetInstance().curLandType) {
                                        case 0:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("MouseRun"));
                                            this.scale = ItemPool.GetInstance().GetScale("MouseRun");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 1:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Night_Duck"));
                                            this.scale = ItemPool.GetInstance().GetScale("Night_Duck");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 2:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Ground_Apple"));
                                            this.scale = ItemPool.GetInstance().GetScale("Ground_Apple");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 3:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Rain_Frog_Jump"));
                                            this.scale = ItemPool.GetInstance().GetScale("Rain_Frog_Jump");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                    }
                                    break;
                                case "stone":
                                    switch (TempValue.GetInstance().curLandType) {
                                        case 0:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Stone1"));
                                            this.scale = ItemPool.GetInstance().GetScale("Stone1");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 1:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Night_Grass"));
                                            this.scale = ItemPool.GetInstance().GetScale("Night_Grass");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 2:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Ground_Bone"));
                                            this.scale = ItemPool.GetInstance().GetScale("Ground_Bone");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 3:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Rain_Puddles_Wave"));
                                            this.scale = ItemPool.GetInstance().GetScale("Rain_Puddles_Wave");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                    }
                                    break;
                                case "sunflower":
                                    switch (TempValue.GetInstance().curLandType) {
                                        case 0:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("SunflowerRun"));
                                            this.scale = ItemPool.GetInstance().GetScale("SunflowerRun");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 1:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Night_Cactus"));
                                            this.scale = ItemPool.GetInstance().GetScale("Night_Cactus");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 2:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Ground_Pumpkin"));
                                            this.scale = ItemPool.GetInstance().GetScale("Ground_Pumpkin");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                        case 3:
                                            gameObject = NGUITools.AddToChild(monster_Parent, ItemPool.GetInstance().GetItem("Rain_Wind_Sway"));
                                            this.scale = ItemPool.GetInstance().GetScale("Rain_Wind_Sway");
                                            gameObject.transform.localScale = new Vector3(this.scale, this.scale, 1f);
                                            gameObject.transform.localPosition = new Vector3(x, y + monsterTempYOffset, 5f);
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    case 2:
                        x = ((float)p.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                        y = -(float)p.y / rate + YOffset;
                        // The row's resource names the corn prefab directly. Corn sits at z 10,
                        // 0.35 above the row height, at a fixed scale of 0.3.
                        tempCorn = ItemPool.GetInstance().GetItem(p.resource);
                        gameObject = NGUITools.AddToChild(corn_Parent, tempCorn);
                        gameObject.transform.localPosition = new Vector3(x, y + CornYOffset, 10f);
                        gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
                        break;
                    case 4:
                        x = ((float)p.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                        y = -(float)p.y / rate + YOffset;
                        gameObject = NGUITools.AddToChild(propInGame, ItemPool.GetInstance().GetItem("ExtraProp"));
                        // Type 4 draws the prop's attribute from RandomEventInGame, while type 5
                        // takes it from the row's resource.
                        string _res = RandomEventInGame.GetInstance().GetRandomValue();
                        gameObject.GetComponent<AwardPropInGame>().SetPropAttribute(_res);
                        gameObject.transform.localPosition = new Vector3(x + 0f, y + ExtraPropYOffset, 10f);
                        break;
                    case 5:
                        x = ((float)p.x - XOffset) / rate - xOffsetPosition + finalElementPosition;
                        y = -(float)p.y / rate + YOffset;
                        gameObject = NGUITools.AddToChild(propInGame, ItemPool.GetInstance().GetItem("ExtraProp"));
                        gameObject.GetComponent<AwardPropInGame>().SetPropAttribute(p.resource);
                        gameObject.transform.localPosition = new Vector3(x + 0f, y + ExtraPropYOffset, 10f);
                        break;
                }
                num = i + 1;
            }
            // endElementIndex feeds the remaining-row count in LoadNextLandElements.
            endElementIndex = num;
            startElementCount = landElementCount;
            // As with land, this reads the last object placed in the batch, and keeps the previous
            // position if nothing was placed.
            if (gameObject != null) {
                lastElementPositionX = gameObject.transform.localPosition.x;
            }
        }
    }
}
