/*
 * Reads the great gift config text into GreatGiftbBagEntity rows, each with an icon, a cost and a
 * reward list, stored in the static GreateGiftBagDict by GreatGiftId. GetGreatGiftBagEntityById
 * reads that dictionary, so it finds rows only once parseXML has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class GreatGiftbBagParseXML : BaseParseXML
{
    public GreatGiftbBagParseXML()
    {
        configName = "GreatGiftConfig.xml";
    }
    
    public static Dictionary<int, GreatGiftbBagEntity> GreateGiftBagDict = new Dictionary<int, GreatGiftbBagEntity>();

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
            GreatGiftbBagEntity entity = new GreatGiftbBagEntity();
            entity.GreatGiftId = int.Parse(itemEle.GetAttribute("GreatGiftId"));
            entity.GreatGiftIcon = itemEle.GetAttribute("GreatGiftIcon");
            entity.GreatGiftCost = int.Parse(itemEle.GetAttribute("GreatGiftCost"));
            char[] spliteChar1 = new char[] { '|' };
            char[] spliteChar2 = new char[] { '-' };
            // GreatGiftReward_Type_ID_Num holds '|'-separated type-id-num triples; '3-9-2' becomes
            // type 3, id 9 and num 2.
            string[] str1Array = itemEle.GetAttribute("GreatGiftReward_Type_ID_Num").Split(spliteChar1);
            entity.GreatBagReward = new List<GreatGiftbBagRewardVO>();
            for (int j = 0; j < str1Array.Length; j++)
            {
                GreatGiftbBagRewardVO vo = new GreatGiftbBagRewardVO();
                string[] str2Array = str1Array[j].Split(spliteChar2);
                // A part with a field count other than three, like '3-9-2-1', still adds a reward
                // whose values stay 0, so list position j always matches part j of the attribute.
                if (str2Array.Length == 3) {
                    vo.GreatGiftBagRewardType = int.Parse(str2Array[0]);
                    vo.GreatGiftBagRewardId = int.Parse(str2Array[1]);
                    vo.GreatGiftBagRewardNum = int.Parse(str2Array[2]);
                }

                entity.GreatBagReward.Add(vo);

            }

            // Add throws if GreatGiftId repeats, whether within one file or across parses.
            GreateGiftBagDict.Add(entity.GreatGiftId, entity);
        }
    }

    /// <summary>
    /// Unknown ids return a fresh entity with a null reward list and a null icon, not null itself.
    /// </summary>
    public static GreatGiftbBagEntity GetGreatGiftBagEntityById(int _id)
    {
        if (GreateGiftBagDict.ContainsKey(_id))
        {
            return GreateGiftBagDict[_id];
        }
        return new GreatGiftbBagEntity();
    }
}
