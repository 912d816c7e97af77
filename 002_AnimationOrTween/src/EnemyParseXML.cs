/*
 * Builds EnemyEntity objects from the enemy config text, one for each child of the root element,
 * and stores them in the static enemyDict that GetEnemyEntityById reads, so lookups find entries
 * only after parseXML has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class EnemyParseXML : BaseParseXML
{
    public EnemyParseXML()
    {
        configName = "enemy.xml";
    }
    
    public static Dictionary<int, EnemyEntity> enemyDict = new Dictionary<int, EnemyEntity>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities named in the file.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            EnemyEntity entity = new EnemyEntity();
            entity.enemyId = int.Parse(itemEle.GetAttribute("enemyId"));
            entity.enemyName = itemEle.GetAttribute("enemyName");
            entity.enemyType = int.Parse(itemEle.GetAttribute("enemyType"));
            entity.enemyIcon = itemEle.GetAttribute("enemyIcon");
            char[] spliteChar1 = new char[] { '|' };
            char[] spliteChar2 = new char[] { '-' };
            entity.enemyDropAwardEntity = new List<EnemyDropAwardEntity>();
            // dropAward holds '|'-separated entries of the form type-cellectId-count; e.g.
            // '1-3-2|0' yields one drop with type 1, id 3 and count 2.
            string[] str1Array = itemEle.GetAttribute("dropAward").Split(spliteChar1);
            for (int j = 0; j < str1Array.Length; j++)
			{
                string[] str2Array = str1Array[j].Split(spliteChar2);
                // A type of 0 means no drop, and '0' alone splits into one part, so this test
                // guards the reads of indexes 1 and 2.
                if (int.Parse(str2Array[0])!=0)
                {
                    EnemyDropAwardEntity entit= new EnemyDropAwardEntity();
                    entit.type = int.Parse(str2Array[0]);
                    entit.cellectId = int.Parse(str2Array[1]);
                    entit.count = int.Parse(str2Array[2]);
                    entity.enemyDropAwardEntity.Add(entit);
                }
			}

            // Invariant culture, so '1.5' parses the same under any device locale.
            entity.enemySpeed = float.Parse(itemEle.GetAttribute("enemySpeed"), System.Globalization.CultureInfo.InvariantCulture);
            entity.enemyDirection = int.Parse(itemEle.GetAttribute("enemyDirection"));
            // Add throws on a repeated enemyId, so ids must be unique in the file.
            enemyDict.Add(entity.enemyId, entity);
        }
    }

    /// <summary>
    /// Unknown ids yield a fresh EnemyEntity, never null.
    /// </summary>
    public static EnemyEntity GetEnemyEntityById(int _Id)
    {
        if (enemyDict.ContainsKey(_Id))
        {
            return enemyDict[_Id];
        }

        return new EnemyEntity();
    }

}
