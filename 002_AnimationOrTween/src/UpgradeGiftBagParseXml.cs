/*
 * Reads upgradeGiftConfig.xml rows into UpgradeGiftBagEntity objects, keyed by upgradeGiftId in
 * the static upgradeGiftBagDict. Each row carries a type, a target id and a value, plus a reward
 * list split from one attribute. GetUpgradeGiftBagEntityById reads the dictionary and sees rows
 * only after parseXML has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class UpgradeGiftBagParseXML : BaseParseXML
{
    public UpgradeGiftBagParseXML()
    {
        configName = "upgradeGiftConfig.xml";
    }
    
    public static Dictionary<int, UpgradeGiftBagEntity> upgradeGiftBagDict = new Dictionary<int, UpgradeGiftBagEntity>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // No resolver, so LoadXml skips external DTDs and entities.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            UpgradeGiftBagEntity entity = new UpgradeGiftBagEntity();
            entity.upgradeGiftId = int.Parse(itemEle.GetAttribute("upgradeGiftId"));
            entity.upgradeGiftType = int.Parse(itemEle.GetAttribute("upgradeGiftType"));
            entity.upgradeGiftTypeToId = int.Parse(itemEle.GetAttribute("upgradeGiftTypeToId"));
            entity.upgradeGiftTypeToValue = int.Parse(itemEle.GetAttribute("upgradeGiftTypeToValue"));
            char[] spliteChar1 = new char[] { '|' };
            char[] spliteChar2 = new char[] { '-' };
            // Reward parts are separated by '|' and fields by '-'; e.g. '1-2-3|4-5-6' gives two
            // rewards, the second with type 4, id 5 and num 6.
            string[] str1Array = itemEle.GetAttribute("upgradeGiftReward_Type_ID_Num").Split(spliteChar1);
            entity.UpgradeGiftBagReward = new List<UpgradeGiftBagRewardVO>();
            for (int j = 0; j < str1Array.Length; j++)
            {
                UpgradeGiftBagRewardVO vo = new UpgradeGiftBagRewardVO();
                string[] str2Array = str1Array[j].Split(spliteChar2);
                // A part like '1-2' has only two fields, so it becomes a reward with all values 0
                // rather than being dropped.
                if (str2Array.Length == 3) {
                    vo.UpgradeGiftBagRewardType = int.Parse(str2Array[0]);
                    vo.UpgradeGiftBagRewardId = int.Parse(str2Array[1]);
                    vo.UpgradeGiftBagRewardNum = int.Parse(str2Array[2]);
                }

                entity.UpgradeGiftBagReward.Add(vo);

            }

            // Add throws if upgradeGiftId repeats.
            upgradeGiftBagDict.Add(entity.upgradeGiftId, entity);
        }
    }

    /// <summary>
    /// Unknown ids return a fresh entity with a null reward list.
    /// </summary>
    public static UpgradeGiftBagEntity GetUpgradeGiftBagEntityById(int _id)
    {
        if (upgradeGiftBagDict.ContainsKey(_id))
        {
            return upgradeGiftBagDict[_id];
        }
        return new UpgradeGiftBagEntity();
    }
}
