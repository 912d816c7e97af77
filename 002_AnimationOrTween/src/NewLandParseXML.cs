/*
 * Reads each child element of "root" in NewLandConfig.xml into a NewLandEntity, appends them to a
 * static list in document order and returns them by position. Each row holds an Id, MINDIS, MAXDIS
 * and seven weight/times pairs numbered 0 to 6.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;

public class NewLandParseXML : BaseParseXML
{
    public static int index = 0;

    public NewLandParseXML()
    {
        configName = "NewLandConfig.xml";
    }

    //存放读取到的地图单元列表
    public static List<NewLandEntity> landList = new List<NewLandEntity>();

    //xml解析
    public override void parseXML(WWW www)
    {
        //记载配置
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");

        //循环读取属性信息
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            NewLandEntity land = new NewLandEntity();
            // All seventeen attributes are parsed as integers; a missing or non-numeric one throws
            // and stops the parse partway, leaving earlier rows in the list.
            land.Id = int.Parse(element.GetAttribute("Id"));
            land.MINDIS = int.Parse(element.GetAttribute("MINDIS"));
            land.MAXDIS = int.Parse(element.GetAttribute("MAXDIS"));

            land.weight0 = int.Parse(element.GetAttribute("weight0"));
            land.times0 = int.Parse(element.GetAttribute("times0"));
            land.weight1 = int.Parse(element.GetAttribute("weight1"));
            land.times1 = int.Parse(element.GetAttribute("times1"));
            land.weight2 = int.Parse(element.GetAttribute("weight2"));
            land.times2 = int.Parse(element.GetAttribute("times2"));
            land.weight3 = int.Parse(element.GetAttribute("weight3"));
            land.times3 = int.Parse(element.GetAttribute("times3"));
            land.weight4 = int.Parse(element.GetAttribute("weight4"));
            land.times4 = int.Parse(element.GetAttribute("times4"));
            land.weight5 = int.Parse(element.GetAttribute("weight5"));
            land.times5 = int.Parse(element.GetAttribute("times5"));
            land.weight6 = int.Parse(element.GetAttribute("weight6"));
            land.times6 = int.Parse(element.GetAttribute("times6"));

            landList.Add(land);
        }
    }

    //按索引获取地块
    public static NewLandEntity GetLand(int index)
    {
        // Position lookup, not an Id lookup: index 0 returns the first row read whatever its Id.
        // Positions outside the list return a new default entity.
        for (int i = 0; i < landList.Count; i++)
        {
            if (i == index)
            {
                return landList[i];
            }
        }

        return new NewLandEntity();
    }
}
