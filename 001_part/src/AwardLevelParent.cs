/*
 * Streams a bonus stretch of road ahead of the player's car from two config lists read through
 * LandConfigParseXML, picked by testRoand. A coroutine calls SpawnRoad after each 0.005 s wait,
 * which in practice is about once per frame. Each call places the next batch of up to 10 road
 * pieces (from ItemPool) and up to 10 collectibles (instantiated from Resources) once the car
 * comes within 16 units of the last one placed. Each batch is positioned from the end of the
 * previous batch. The component removes itself once both lists are used up.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class AwardLevelParent : MonoBehaviour {

    private CarControlor carControl;
    private string ROAD_PREFAB_RES = "Prefab/Land/Dusk/AwardLevel/";

    /// <summary>
    /// Car x plus 5, refreshed on each SpawnRoad. It is compared against lastLandPositionX - 11 and
    /// lastElementPositionX - 11.
    /// </summary>
    private float curDistance = 0;
    private GameObject road_Parent;
    private float lastLandPositionX = 0;
    /// <summary>
    /// Set after a batch pass and cleared on the next call, so road batches are attempted at most
    /// every other tick.
    /// </summary>
    private bool isLoadNextLand = false;

    //生成地形的var
    private int startLandIndex = 0;
    /// <summary>
    /// Entries not yet placed: list count minus endLandIndex. It caps the final batch below 10.
    /// </summary>
    private int currentLeftLand = 0;
    /// <summary>
    /// One past the last land entry processed. IsLastLand compares it with the list length.
    /// </summary>
    private int endLandIndex = 0;
    /// <summary>
    /// First list entry of the next road batch.
    /// </summary>
    private int startLandCount = 0;

    //生成随机小元素的var
    private int startElementIndex = 0;


    private List<RandomlandElement> tempElementList;
    private string testRoand = "100_1";

    //出生协程的var
    private float x = 0;
    private float y = 0;

    private float YOffset = 13;

    private float XOffset = 0;
    private float xOffsetPosition = 0;

    /// <summary>
    /// Config coordinates are divided by this, so a config x of 350 becomes 3.5 units.
    /// </summary>
    private float rate = 100;

    /// <summary>
    /// World x of the last land piece of the previous batch. It is added to every x in the next
    /// road batch.
    /// </summary>
    private float tempLandPosition = 0;
    private bool isLoadNextElement = false;
    private float lastElementPositionX = 0;

    //generate index
    private int startIndex = 0;
    private int tempIndex = 0;
    private int lastTempIndex = 0;
    private int currentElementLeftLand = 0;

    //offset
    private float CornYOffset = 0.4f;
    private float CornXOffset = 0;


    #region elementprefab var
    private string CELLECT_PREFAB_RES = "Prefab/Cellect/";
    #endregion

    private int endElementIndex = 0;

    private int startElementCount = 0;

    /// <summary>
    /// World x of the last collectible of the previous batch. It plays the same role for
    /// collectibles that tempLandPosition plays for road.
    /// </summary>
    private float finalElementPosition = 0;

    // Use this for initialization
    void Start()
    {        
        carControl = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        road_Parent = gameObject;
        System.GC.Collect();
        // The coroutine is started by name so that the string StopCoroutine call in LoadNextRoad
        // can stop it; Unity stops only string-started coroutines that way.
        StartCoroutine("AddRoad");
    }

    /// <summary>
    /// ManualBtnAcc and GameAuto switch testRoand between the "200_1" and "100_1" lists. Batches
    /// loaded afterwards read the new list but keep the indices already reached.
    /// </summary>
    public void ManualBtnAcc()
    {
        testRoand = "200_1";
    }

    public void GameAuto()
    {
        testRoand = "100_1";
    }

    IEnumerator AddRoad()
    {
        while (true)
        {
            yield return new WaitForSeconds(.005f);
            SpawnRoad();
        }
    }
    private void SpawnRoad()
    {
        // The 5 looks ahead of the car. With the last piece at x 40, a batch loads once the car
        // reaches x 24, since 24 + 5 >= 40 - 11.
        curDistance = carControl.transform.position.x + 5;
        LoadNextRoad();
        LoadNextRoadElements();
    }

    private void LoadNextRoad()
    {
        if (curDistance >= lastLandPositionX - 11 && !isLoadNextLand)
        {
            // Once startLandIndex reaches the list length no more pieces load, but the flag still
            // toggles and the end check below still runs.
            if (startLandIndex < LandConfigParseXML.GetLandList(testRoand).Count)
            {
                currentLeftLand = LandConfigParseXML.GetLandList(testRoand).Count - endLandIndex;

                // The batch is 10 entries or whatever is left. With 25 entries the batches cover
                // 0–9, 10–19 and 20–24, leaving startLandIndex at 25.
                if (currentLeftLand >= 10)
                {
                    startLandIndex += 10;
                }
                else
                {
                    startLandIndex += currentLeftLand;
                }

                LoadLand(startLandIndex);

            }
            isLoadNextLand = true;

            // After the last piece and the last collectible are placed, the coroutine stops and
            // this component removes itself. The spawned pieces stay under this object.
            if (IsLastLand() && endElementIndex >= LandConfigParseXML.GetLandElement(testRoand).Count)
            {
                StopCoroutine("AddRoad");
                Destroy(this);
            }
        }
        else if (isLoadNextLand)
        {
            isLoadNextLand = false;
        }
    }

    private void LoadLand(int landCount)
    {
        int tempIndex = 0;

        GameObject lastLandItem = null;

        RandomLand randomLand = new RandomLand();
        // Walks the entries from the end of the previous batch up to landCount. Entries whose type
        // is not 0 place nothing but still advance the index.
        for (int i = startLandCount; i < landCount; i++)
        {
            randomLand = LandConfigParseXML.GetLandList(testRoand)[i];

            //land
            if (randomLand.type == 0)
            {
                // XOffset and xOffsetPosition are 0, so x is config x / 100 plus the previous
                // batch's end. For example, config x 350 after a batch ending at 20 gives 23.5.
                x = ((float)randomLand.x - XOffset) / rate - xOffsetPosition + tempLandPosition;
                // Config y grows downward: y 200 gives -2 + 13 = 11.
                y = -((float)randomLand.y) / rate + YOffset;

                string landRoad = randomLand.resource;

                // Only these resource names are placed, each taken from ItemPool by the same name
                // at z 5. Any other name places nothing and leaves lastLandItem as it was.
                switch (landRoad)
                {
                    case "AwardRoadStart":
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                    case "AwardRoadMid":
                        
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                    case "AwardRoadEnd":                        
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                    case "yunshi01":
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                    case "yunshi02":
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                    case "yunshi03":
                        lastLandItem = NGUITools.AddToChild(road_Parent, ItemPool.GetInstance().GetItem(landRoad));
                        lastLandItem.transform.localPosition = new Vector3(x, y, 5);
                        break;
                }

                //判断是否为起始位置
                if (i == landCount - 1)
                {
                    // Reached only when the batch's final entry is a land entry; otherwise the
                    // next batch keeps the older base.
                    tempLandPosition = lastLandItem.transform.position.x;
                }

            }

            tempIndex = i + 1;
        }
        endLandIndex = tempIndex;

        // The next batch starts where this one stopped.
        startLandCount = landCount;

        // World x of the last placed piece. The next road batch loads when the car comes within 16
        // units of it.
        lastLandPositionX = road_Parent.transform.TransformPoint(lastLandItem.transform.localPosition).x;

    }

    /// <summary>
    /// Mirrors LoadNextRoad for the collectible list, with its own flag, batch counters and trigger
    /// position.
    /// </summary>
    private void LoadNextRoadElements()
    {
        if (curDistance >= lastElementPositionX - 11 && !isLoadNextElement)
        {
            tempElementList = LandConfigParseXML.GetLandElement(testRoand);

            lastTempIndex = tempIndex;

            if (startElementIndex < tempElementList.Count)
            {
                currentElementLeftLand = tempElementList.Count - endElementIndex;

                if (currentElementLeftLand >= 10)
                {
                    startElementIndex += 10;
                }
                else
                {
                    startElementIndex += currentElementLeftLand;
                }

                LoadLandElements(startElementIndex);
            }
            isLoadNextElement = true;


        }
        else if (isLoadNextElement)
        {
            isLoadNextElement = false;
        }
    }

    private bool IsLastLand()
    {
        if (LandConfigParseXML.GetLandList(testRoand).Count == endLandIndex)
        {
            return true;
        }
        return false;
    }


    #region Land
    private void LoadLandElements(int landElementCount)
    {
        // Skips the batch when asked for more entries than the list holds.
        if (landElementCount > tempElementList.Count)
        {
            return;
        }

        int tempIndex = 0;

        GameObject lastLandElementItem = null;

        for (int i = startElementCount; i < landElementCount; i++)
        {

            RandomlandElement randomLandElement = new RandomlandElement();
            randomLandElement = tempElementList[i];

            //element
            if (randomLandElement.type == 2)
            {
                // Same mapping as road pieces, but offset from finalElementPosition. Collectibles
                // also get CornYOffset 0.4 added to y and sit at z 10 instead of z 5.
                x = ((float)randomLandElement.x - XOffset) / rate - xOffsetPosition + finalElementPosition;

                y = -((float)randomLandElement.y) / rate + YOffset;

                string landElement = randomLandElement.resource;

                switch (landElement)
                {
                    case "Apple":
                        // Collectibles are instantiated fresh rather than taken from ItemPool. The
                        // prefab name matches the resource name except for Corn, which loads
                        // CommonCorn.
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "Apple")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);
                        break;
                    case "Banana":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "Banana")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                    case "ColorCorn":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "ColorCorn")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                    case "Corn":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "CommonCorn")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                    case "CornHeap":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "CornHeap")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                    case "FlyStar":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "FlyStar")) as GameObject;                        
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                    case "Watermelon":
                        lastLandElementItem = Instantiate(Resources.Load(CELLECT_PREFAB_RES + "Watermelon")) as GameObject;
                        lastLandElementItem.transform.parent = road_Parent.transform;
                        lastLandElementItem.transform.localPosition = new Vector3(x + CornXOffset, y + CornYOffset, 10);

                        break;
                }

                //判断是否为起始位置
                if (i == landElementCount - 1)
                {
                    finalElementPosition = lastLandElementItem.transform.position.x;
                }

            }

            tempIndex = i + 1;
        }
        endElementIndex = tempIndex;

        startElementCount = landElementCount;

        // Sets the trigger for the next collectible batch, 16 units of car travel before this
        // position.
        lastElementPositionX = road_Parent.transform.TransformPoint(lastLandElementItem.transform.localPosition).x;

    }
    #endregion
}
