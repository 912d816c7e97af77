/*
 * Reads landConfig rows into LandEntity objects, appended in file order to the static landList.
 * GetLand selects by position in that list, not by the Id attribute, so the order of rows in the
 * file decides which entity each index returns.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;



public class LandParseXML : BaseParseXML
{
    public static int index = 0;
    public LandParseXML()
    {
        configName = "landConfig.xml";
    }
    
    /// <summary>
    /// parseXML only appends here, so parsing twice would list every row twice.
    /// </summary>
    public static List<LandEntity> landList = new List<LandEntity>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        // Every child of root must be an element and must carry all fifteen attributes, since each
        // one goes through int.Parse.
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            LandEntity entity = new LandEntity();
            entity.Id = int.Parse(itemEle.GetAttribute("Id"));
            entity.MINDIS = int.Parse(itemEle.GetAttribute("MINDIS"));
            entity.MAXDIS = int.Parse(itemEle.GetAttribute("MAXDIS"));
            entity.weight1 = int.Parse(itemEle.GetAttribute("weight1"));
            entity.times1 = int.Parse(itemEle.GetAttribute("times1"));
            entity.weight2 = int.Parse(itemEle.GetAttribute("weight2"));
            entity.times2 = int.Parse(itemEle.GetAttribute("times2"));
            entity.weight3 = int.Parse(itemEle.GetAttribute("weight3"));
            entity.times3 = int.Parse(itemEle.GetAttribute("times3"));
            entity.weight4 = int.Parse(itemEle.GetAttribute("weight4"));
            entity.times4 = int.Parse(itemEle.GetAttribute("times4"));
            entity.weight5 = int.Parse(itemEle.GetAttribute("weight5"));
            entity.times5 = int.Parse(itemEle.GetAttribute("times5"));
            entity.weight6 = int.Parse(itemEle.GetAttribute("weight6"));
            entity.times6 = int.Parse(itemEle.GetAttribute("times6"));

            landList.Add(entity);
        }
    }
    /// <summary>
    /// Scans for position index; e.g. GetLand(0) returns the first row read. A negative or
    /// too-large index returns a fresh LandEntity with all values 0.
    /// </summary>
    public static LandEntity GetLand(int index)
    { for (int i = 0; i < landList.Count; i++)
        {
            if (i == index) {
                return landList[i];
            }
        }
        return new LandEntity(); 
    }
}
