/*
 * Loads the game's XML configs. Awake registers the parsers in list and makes this object the
 * static instance. StartParseXML starts every parser's DownAndParseXml coroutine at once. Update
 * counts finished parsers each frame until all are done, then sets allFinish and calls
 * finishCallBack once. finishCallBack must be assigned before completion, or that frame's call is
 * missed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParseXMLManager : MonoBehaviour {

    private static ParseXMLManager instance = null;

    private List<BaseParseXML> list = new List<BaseParseXML>();

    public  bool allFinish = false;
    public  delegate void  FinishCallBack();
    public FinishCallBack finishCallBack;
	void Awake () {
        // The last instance to run Awake wins; GetInstance returns null before any Awake.
        instance = this;



        
        // The named parsers below make 30 entries.
        list.Add(new NewPropParseXML());
        list.Add(new LoadingTipsParseXml());
        list.Add(new TaskParseXml());
        list.Add(new NewSkillParseXml());
        list.Add(new LandParseXML());
        list.Add(new MonsterParseXML());
        list.Add(new ClientConstantConfigParseXML());
        list.Add(new BuyCornParseXML());
        list.Add(new BuyDiamondParseXML());
        list.Add(new NewLandParseXML());
        list.Add(new RandomLandParseXML());
        list.Add(new RoleGrowUpParseXML());
        list.Add(new CarGrowUpParseXML());
        list.Add(new ObstacleParseXML());
        list.Add(new CellectParseXML());
        list.Add(new EnemyParseXML());
        list.Add(new SkillEffectParseXml());
        list.Add(new SkillParseXml());
        list.Add(new AchievementParseXML());
        //新加宠物模块
        list.Add(new PetParseXml());
		//新加奖励系统
		list.Add(new RewardShowParseXML());
		list.Add(new RewardCostParseXML());
		list.Add(new RewardDropParseXML());
		//新加礼包系统
		list.Add(new FirstTopUpGiftBagParseXML());
        list.Add(new TopupGiftBagParseXML());
        list.Add(new UpgradeGiftBagParseXML());
        list.Add(new GameGiftParseXML());
		//新加签到系统
		list.Add(new SignInParseXML());
		//新加水晶关卡
		list.Add(new BossConfigParseXML());
		//超值大礼包
		list.Add(new GreatGiftbBagParseXML());

        int roads = 2;


        int map = 5;

        // Adds 5 maps × 2 roads = 10 configs named like "1_3_2", and records 2 roads for each map
        // key 1 to 5 in roadType_Count.
        for (int i = 0; i < map; i++)
        {
            roads = 2;

            UserInfos.GetInstance().roadType_Count.Add(i+1, roads);

            for (int j = 0; j < roads; j++)
            {
                list.Add(new LandConfigParseXML(string.Format("{0}_{1}_{2}", 1, i + 1, j + 1)));
            }
        }
        //测试道路
        for (int i = 2; i <= 3; i++)
        {
            // Adds 2 × 5 × 2 = 20 more configs named "2_1_1" through "3_5_2". With the two single
            // configs below, the list holds 62 parsers.
            for (int j = 1; j <= 5; j++)
            {
                for (int k = 1; k <= 2; k++)
                {
                    list.Add(new LandConfigParseXML(string.Format("{0}_{1}_{2}", i, j, k)));
                }
            }
        }

        //水晶关卡初始化
        list.Add(new LandConfigParseXML(string.Format("{0}_{1}", 100, 1)));

        //无尽模式初始化
        list.Add(new LandConfigParseXML(string.Format("{0}_{1}", 200, 1)));


	}

    
    public static ParseXMLManager GetInstance()
    {
        return instance;
    }
	// Update is called once per frame
	void Update () {

        // Once allFinish is set, the scan stops, so the callback cannot fire twice for one run.
        if (allFinish)
        {
            return;
        }

        int sum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].isFinish)
            {
                sum++;
            }
        }
        // Completion is judged by count alone; the order in which parsers finish does not matter.
        if (sum == list.Count)
        {

            allFinish = true;

            if (finishCallBack != null)
            {
                finishCallBack();
            }
        }
	}

	void Start () {
	
	}

    public void StartParseXML()
    {
        // Clearing allFinish lets a later run report completion again.
        allFinish = false;
        Debug.LogError("==============解析XML数量:" + list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            StartCoroutine(list[i].DownAndParseXml());
        }
    }
}
