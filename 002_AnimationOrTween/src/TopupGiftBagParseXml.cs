/*
 * Reads topupGiftConfig.xml rows into TopUpGiftBagEntity objects, keyed by TopupGiftId in the
 * static topUpGiftBagDict, and splits each row's reward attribute into TopUpGiftBagRewardVO
 * entries. GetTopUpGiftBagEntityById reads that dictionary, so it finds rows only after parseXML
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class TopupGiftBagParseXML : BaseParseXML
{
    public TopupGiftBagParseXML()
    {
        configName = "topupGiftConfig.xml";
    }
    
    public static Dictionary<int, TopUpGiftBagEntity> topUpGiftBagDict = new Dictionary<int, TopUpGiftBagEntity>();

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
            TopUpGiftBagEntity entity = new TopUpGiftBagEntity();
            entity.TopupGiftId = int.Parse(itemEle.GetAttribute("TopupGiftId"));
            entity.TopupDiamondNum = int.Parse(itemEle.GetAttribute("TopupDiamondNum"));
            char[] spliteChar1 = new char[] { '|' };
            char[] spliteChar2 = new char[] { '-' };
            // Rewards are '|'-separated type-id-num parts; '2-4-100' gives type 2, id 4 and num
            // 100.
            string[] str1Array = itemEle.GetAttribute("TopupGiftReward_Type_ID_Num").Split(spliteChar1);
            entity.TopUpGiftBagReward = new List<TopUpGiftBagRewardVO>();
            for (int j = 0; j < str1Array.Length; j++)
            {
                TopUpGiftBagRewardVO vo = new TopUpGiftBagRewardVO();
                string[] str2Array = str1Array[j].Split(spliteChar2);
                // Parts without exactly three fields still add a reward, with its values left at
                // 0.
                if (str2Array.Length == 3) {
                    vo.TopUpGiftBagRewardType = int.Parse(str2Array[0]);
                    vo.TopUpGiftBagRewardId = int.Parse(str2Array[1]);
                    vo.TopUpGiftBagRewardNum = int.Parse(str2Array[2]);
                }

                entity.TopUpGiftBagReward.Add(vo);

            }

            // Add throws on a repeated TopupGiftId.
            topUpGiftBagDict.Add(entity.TopupGiftId, entity);
        }
    }

    /// <summary>
    /// Unknown ids return a fresh entity with a null reward list.
    /// </summary>
    public static TopUpGiftBagEntity GetTopUpGiftBagEntityById(int _id)
    {
        if (topUpGiftBagDict.ContainsKey(_id))
        {
            return topUpGiftBagDict[_id];
        }
        return new TopUpGiftBagEntity();
    }
}
