/*
 * Reads each child element of "root" in rewardDropConfig.xml into a RewardDropEntity with six
 * integer fields, and keys it by rewardDropId in a static table that GetReWardDropEntityById
 * reads. The table is filled only by parseXML, so lookups made before it runs find nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;

/// <summary>
/// 奖励掉落类型表
/// </summary>
public class RewardDropParseXML : BaseParseXML
{
    public static Dictionary<int, RewardDropEntity> rewardDropDict = new Dictionary<int, RewardDropEntity>();
    public RewardDropParseXML()
    {
        configName = "rewardDropConfig.xml";
    }
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            RewardDropEntity rewardDropEntity = new RewardDropEntity();
            // Every attribute must be present and numeric; otherwise int.Parse throws, and the
            // rows read before it stay in the table.
            rewardDropEntity.rewardDropId = int.Parse(element.GetAttribute("rewardDropId"));
            rewardDropEntity.rewardDropType = int.Parse(element.GetAttribute("rewardDropType"));
            rewardDropEntity.rewardDropTypeToId = int.Parse(element.GetAttribute("rewardDropTypeToId"));
            rewardDropEntity.rewardDropTypeToCount = int.Parse(element.GetAttribute("rewardDropTypeToCount"));
            rewardDropEntity.rewardDropRate = int.Parse(element.GetAttribute("rewardDropRate"));
            rewardDropEntity.rewardDropPositionId = int.Parse(element.GetAttribute("rewardDropPositionId"));        
            // A repeated rewardDropId throws ArgumentException.
            rewardDropDict.Add(rewardDropEntity.rewardDropId, rewardDropEntity);
        }
    }
    /// <summary>
    /// 获取掉落实体
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static RewardDropEntity GetReWardDropEntityById(int _id)
	{
		if (rewardDropDict.ContainsKey(_id))
		{
            return rewardDropDict[_id];
		}
        else
        {
            // Unknown ids yield a new entity with zero fields, not null.
            return new RewardDropEntity();
        }
	}
}
