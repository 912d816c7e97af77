/*
 * Reads rewardCostConfig.xml rows into RewardCostEntity objects, held in the static rewardCostDict
 * by rewardCostId; GetReWardCostEntityById reads that dictionary once parseXML has run.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class RewardCostParseXML : BaseParseXML
{
    public RewardCostParseXML()
    {
        configName = "rewardCostConfig.xml";
    }

    public static Dictionary<int, RewardCostEntity> rewardCostDict = new Dictionary<int, RewardCostEntity>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        // No resolver, so LoadXml skips external DTDs and entities.
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            RewardCostEntity entity = new RewardCostEntity();
            entity.rewardCostId = int.Parse(itemEle.GetAttribute("rewardCostId"));
            entity.rewardCostType = int.Parse(itemEle.GetAttribute("rewardCostType"));
            entity.rewardCostNum = int.Parse(itemEle.GetAttribute("rewardCostNum"));

            // Add throws on a repeated rewardCostId.
            rewardCostDict.Add(entity.rewardCostId, entity);
        }
    }

    /// <summary>
    /// Unknown ids return a fresh entity with all three values 0, not null.
    /// </summary>
    public static RewardCostEntity GetReWardCostEntityById(int _id)
    {
        if (rewardCostDict.ContainsKey(_id))
        {
            return rewardCostDict[_id];
        }
        return new RewardCostEntity();
    }
}
