/*
 * Reads each child element of "root" in MonsterConfig.xml into a MonsterEntity and groups the
 * entities into lists keyed by RefId, keeping document order within a group. GetMonsterListById
 * then returns a whole group at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;

public class MonsterParseXML : BaseParseXML
{
    public static int index;

    public MonsterParseXML()
    {
        configName = "MonsterConfig.xml";
    }
    /// <summary>
    /// Several rows may share a RefId; each becomes one more entry in that RefId's list.
    /// </summary>
    public static Dictionary<int, List<MonsterEntity>> monsterDict = new Dictionary<int, List<MonsterEntity>>();

    //xml解析
    public override void parseXML(WWW www)
    {
        //记载配置
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");

        //循环读取属性信息
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            MonsterEntity monster = new MonsterEntity();
            monster.RefId = int.Parse(element.GetAttribute("RefId"));
            monster.Times = int.Parse(element.GetAttribute("Times"));

            //坐标刷新区间
            monster.RefreshPoint = new List<float>();
            // RefreshPoint is a '|'-separated list of numbers: "1.5|3|7.25" gives 1.5, 3 and 7.25.
            // An empty attribute splits into one empty string, which float.Parse rejects.
            string[] point = element.GetAttribute("RefreshPoint").Split('|');
            for (int i = 0; i < point.Length; i++)
            {
                // float.Parse uses the invariant culture, so a decimal point is read the same way
                // on devices with a comma separator.
                monster.RefreshPoint.Add(float.Parse(point[i], System.Globalization.CultureInfo.InvariantCulture));
            }

            monster.SunFlower = int.Parse(element.GetAttribute("SunFlower"));
            monster.Stone = int.Parse(element.GetAttribute("Stone"));
            monster.ShutUp = int.Parse(element.GetAttribute("ShutUp"));
            monster.CornHeap = int.Parse(element.GetAttribute("CornHeap"));
            monster.Empty = int.Parse(element.GetAttribute("Empty"));

            // The list for a RefId is created on its first row.
            if (!monsterDict.ContainsKey(monster.RefId))
            {
                monsterDict.Add(monster.RefId, new List<MonsterEntity>());
            }
            monsterDict[monster.RefId].Add(monster);
        }
    }
    /// <summary>
    /// 根据怪物组Id获取怪物列表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static List<MonsterEntity> GetMonsterListById(int _id)
    {
        if (monsterDict.ContainsKey(_id))
        {
            // Returns the stored list itself, so changes a caller makes to it show in later
            // lookups.
            return monsterDict[_id];
        }
        else
        {
            // An unknown id yields a new empty list, not null.
            return new List<MonsterEntity>();
        }
    }
}
