/*
 * Reads each child element of "root" in obstacle.xml into an ObstacleEntity keyed by obstacleId,
 * and decodes its dropType attribute into a list of ObstacleDropAwardEntity. dropType holds
 * '|'-separated items, each with three '-'-separated integers in the order type, cellectId, count.
 * GetObstacleEntityById serves the table once parseXML has filled it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;
/// <summary>
/// One decoded dropType item: its type, cellectId and count fields.
/// </summary>
public class ObstacleDropAwardEntity
{
    public ObstacleDropAwardEntity()
    {

    }

    public int type
    {
        get;
        set;
    }
    public int cellectId
    {
        get;
        set;
    }
    public int count
    {
        get;
        set;
    }
}
public class ObstacleEntity
{
    public ObstacleEntity()
    {

    }
    /// <summary>
    /// 障碍Id
    /// </summary>
    public int obstacleId
    { 
        get; 
        set; 
    }

    /// <summary>
    /// 障碍名称
    /// </summary>
    public string obstacleName
    {
        get;
        set;
    }

    /// <summary>
    /// 障碍图片
    /// </summary>
    public string obstacleIcon
    {
        get;
        set;
    }

    /// <summary>
    /// 障碍类型
    /// </summary>
    public int obstacleType
    {
        get;
        set;
    }
    /// <summary>
    /// 存在类型
    /// </summary>
    public int existType
    {
        get;
        set;
    }
    /// <summary>
    /// 掉落奖励
    /// </summary>
    public List <ObstacleDropAwardEntity> dropAward
    {
        get;
        set;
    }
}
public class ObstacleParseXML : BaseParseXML
{
    public static Dictionary<int, ObstacleEntity> obstacleDict = new Dictionary<int, ObstacleEntity>();
    public ObstacleParseXML()
    {
        configName = "obstacle.xml";
    }
    /// <summary>
    /// Item and field separators for dropType, reused across rows.
    /// </summary>
    char[] itemSeparator = new char[] { '|' };
    char[] fieldSeparator = new char[] { '-' };
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            ObstacleEntity obstacle = new ObstacleEntity();
            obstacle.obstacleId = int.Parse(element.GetAttribute("obstacleId"));
            obstacle.obstacleName = element.GetAttribute("obstacleName");
            obstacle.obstacleIcon = element.GetAttribute("obstacleIcon");
            obstacle.obstacleType = int.Parse(element.GetAttribute("obstacleType"));
            obstacle.existType = int.Parse(element.GetAttribute("existType"));
            obstacle.dropAward = new List <ObstacleDropAwardEntity>();
            string[] newStr = element.GetAttribute("dropType").Split(itemSeparator);
            for (int i = 0; i < newStr.Length; i++)
            {
                // Because '-' splits fields, an item cannot hold a negative number.
                string[] parts = newStr[i].Split(fieldSeparator);
                // Items whose type is 0 are skipped: "1-20-3|0-0-0" yields one award with type 1,
                // cellectId 20 and count 3. A non-zero item with fewer than three fields throws
                // IndexOutOfRangeException, and an empty dropType throws FormatException.
                if (int.Parse(parts[0]) != 0)
                {
                    ObstacleDropAwardEntity ds = new ObstacleDropAwardEntity();
                    ds.type  = int.Parse(parts[0]);
                    ds.cellectId = int.Parse(parts[1]);
                    ds.count = int.Parse(parts[2]);
                    obstacle.dropAward.Add(ds);
                }
            }
            // A repeated obstacleId throws ArgumentException.
            obstacleDict.Add(obstacle.obstacleId, obstacle);
        }
    }
    /// <summary>
    /// 获取障碍实体
    /// </summary>
    /// <param name="_Id"></param>
    /// <returns></returns>
    public static ObstacleEntity GetObstacleEntityById(int _Id)
    {
        if (obstacleDict.ContainsKey(_Id))
        {
            return obstacleDict[_Id];
        }
        else
        {
            // Unknown ids yield a new entity whose fields are zero or null, including a null
            // dropAward, while every parsed obstacle has a list, possibly empty.
            return new ObstacleEntity();
        }
    }
}
