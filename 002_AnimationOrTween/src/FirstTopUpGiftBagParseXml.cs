/*
 * Reads the first top-up gift config text into FirstTopUpGiftBagEntity rows, one for each child of
 * root, stored in the static firstTopUpGiftBagDict by firstGiftId. GetFirstTopUpGiftBagEntityById
 * reads that dictionary, so it finds rows only after parseXML has run.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class FirstTopUpGiftBagParseXML : BaseParseXML
{
    public FirstTopUpGiftBagParseXML()
    {
        configName = "firstTopUpGiftConfig.xml";
    }
    
    public static Dictionary<int, FirstTopUpGiftBagEntity> firstTopUpGiftBagDict = new Dictionary<int, FirstTopUpGiftBagEntity>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // No resolver, so LoadXml skips external DTDs and entities.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            // The cast needs every child of root to be an element.
            XmlElement itemEle = (XmlElement)itemNode;
            FirstTopUpGiftBagEntity entity = new FirstTopUpGiftBagEntity();

            entity.firstGiftId = int.Parse(itemEle.GetAttribute("firstGiftId"));
            entity.firstGiftRewardType = int.Parse(itemEle.GetAttribute("firstGiftRewardType"));
            entity.firstGiftRewardTypeToId = int.Parse(itemEle.GetAttribute("firstGiftRewardTypeToId"));
            entity.firstGiftRewardDescribe = itemEle.GetAttribute("firstGiftRewardDescribe");
            entity.firstGiftRewardNum = int.Parse(itemEle.GetAttribute("firstGiftRewardNum"));

            // Add throws if firstGiftId repeats.
            firstTopUpGiftBagDict.Add(entity.firstGiftId, entity);
        }
    }

    /// <summary>
    /// Falls back to a fresh entity with zero ids and counts for unknown ids, so callers never get
    /// null.
    /// </summary>
    public static FirstTopUpGiftBagEntity GetFirstTopUpGiftBagEntityById(int _id)
    {
        if (firstTopUpGiftBagDict.ContainsKey(_id))
        {
            return firstTopUpGiftBagDict[_id];
        }
        return new FirstTopUpGiftBagEntity();
    }
}
