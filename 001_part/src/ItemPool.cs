/*
 * Keeps one GameObjectPool per row of a monster CSV config, so game objects can be taken out by
 * name and handed back. Awake finds the parent object and publishes the static instance. Start
 * then loads the config and builds the pools, so GetItem, GetScale and Recover depend on Start
 * having run. Pools and config rows are in the same order and are matched by their name field with
 * linear searches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ItemPool : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so GetInstance returns null before this component has woken.
    /// </summary>
    private static ItemPool instance=null;

	
    List<Monsterconfig> cfgList;
    List<GameObjectPool> poolist;

    public GameObject parent;


	public static ItemPool GetInstance()
    {
        return instance;
    }
	
    void Awake()
    {
        Init();
        instance = this;
       
    }
    void Init()
    {

        GetCommponent commbase = GetComponent<GetCommponent>();
        parent = commbase.defaultGameObject[0];
      
    }
    void Start()
    {
        if (cfgList != null || poolist != null)
            return;
        LoadData();
        InitPool();
    }

    void LoadData()
    {
        string url = GameUtils.GetAssetPath() +"/Road/";
        WWW parseitem = new WWW(url + "MonsterConfig.csv");
        while (!parseitem.isDone)
        {

        }
        cfgList = new List<Monsterconfig>();
        string[] rows = parseitem.text.Split('\r');
        char[] split = { ';' };
        int length = rows.Length;
        // Starts at 1 to skip the header row. Fields are split on ';', so a row
        // "a;Bat;Prefab/;Bat;1.5;3" gives path "Prefab/Bat", scale 1.5 and 3 pooled objects.
        for (int i = 1; i < length; i++)
        {
            string[] data = rows[i].Split(split);
            Monsterconfig item = new Monsterconfig();
            item.symbol = data[0];
            item.name = data[1];
            item.path = string.Format("{0}{1}", data[2], data[3]);
            item.scale = float.Parse(data[4]);
            item.num =int.Parse(data[5]);
            cfgList.Add(item);
        }
    }
    void InitPool()
    {
        poolist = new List<GameObjectPool>();
        int length = cfgList.Count;
        for (int i = 0; i < length; i++)
        {
            poolist.Add(GameObjectPool.creat(parent, cfgList[i].name, cfgList[i].num, cfgList[i].path));
        }
    }
    public GameObject GetItem(string name)
    {

        int length = poolist.Count;
        for (int i = 0; i < length; i++)
        {

            if (name == poolist[i].name)
            {
                // The first pool with a matching name wins; an unknown name returns null.
                return poolist[i].Get();
            }
        }
        return null;
    }
    public float GetScale(string name)
    {
        int length = cfgList.Count;
        for (int i = 0; i < length; i++)
        {
            if (name == cfgList[i].name)
            {
                return cfgList[i].scale;
            }
        }
        return 1.0f;
    }
    char[] subSplit = {'('};
    public void Recover(string name, GameObject gb)
    {
        // Drops everything from the first '(', so "Bat(Clone)" matches the pool "Bat". An object
        // whose name matches no pool is left untouched.
        string tempName = name.Split(subSplit)[0];
        int length = poolist.Count;
        for (int i = 0; i < length; i++)
        {

            if (tempName == poolist[i].name)
            {
                poolist[i].Recover(NGUITools.AddToChild(parent, gb));
                break;
            }
        }
    }


}
public class ItemType
{

}
public class Monsterconfig
{
    public string symbol;
    public string name;
    public string path;
    public float scale;
    public int num;
}
