/*
 * Reads the game gift config text into GameGiftBagEntity rows, keyed by gameGiftId in the static
 * gameGiftBagDict. Each row's reward attribute is split into GameGiftBagRewardVO entries.
 * GetGameGiftBagEntityById reads the dictionary and finds rows only after parseXML has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class GameGiftParseXML : BaseParseXML
{
    public GameGiftParseXML()
    {
        configName = "gameGiftConfig.xml";
    }
    
    public static Dictionary<int, GameGiftBagEntity> gameGiftBagDict = new Dictionary<int, GameGiftBagEntity>();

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
            GameGiftBagEntity entity = new GameGiftBagEntity();
            entity.gameGiftId = int.Parse(itemEle.GetAttribute("gameGiftId"));
            entity.gameGiftRunType = int.Parse(itemEle.GetAttribute("gameGiftRunType"));
            entity.gameGiftRunTypeToValue = int.Parse(itemEle.GetAttribute("gameGiftRunTypeToValue"));
            char[] spliteChar1 = new char[] { '|' };
            char[] spliteChar2 = new char[] { '-' };
            // Rewards are '|'-separated type-id-num triples; e.g. '1-5-10|2-7-1' gives two
            // rewards, the first with type 1, id 5 and num 10.
            string[] str1Array = itemEle.GetAttribute("gameGiftReward_Type_ID_Num").Split(spliteChar1);
            entity.GameGiftBagReward = new List<GameGiftBagRewardVO>();
            for (int j = 0; j < str1Array.Length; j++)
            {
                GameGiftBagRewardVO vo = new GameGiftBagRewardVO();
                string[] str2Array = str1Array[j].Split(spliteChar2);
                // A part without exactly three fields, such as '1-5', still adds a reward, but all
                // three of its values stay 0.
                if (str2Array.Length == 3) {
                    vo.GameGiftBagRewardType = int.Parse(str2Array[0]);
                    vo.GameGiftBagRewardId = int.Parse(str2Array[1]);
                    vo.GameGiftBagRewardNum = int.Parse(str2Array[2]);
                }

                entity.GameGiftBagReward.Add(vo);

            }

            // Add throws on a repeated gameGiftId.
            gameGiftBagDict.Add(entity.gameGiftId, entity);
        }
    }

    /// <summary>
    /// Unknown ids yield a fresh entity whose reward list is null.
    /// </summary>
    public static GameGiftBagEntity GetGameGiftBagEntityById(int _id)
    {
        if (gameGiftBagDict.ContainsKey(_id))
        {
            return gameGiftBagDict[_id];
        }
        return new GameGiftBagEntity();
    }
}
