/*
 * Reads RandomLandConfig.xml, whose "map" root holds "sprite" and "road" sections, and turns each
 * element inside them into a RandomlandElement or a RandomLand. These are appended to landElement
 * or landList in document order. Both kinds carry the same attributes: x, y, resource, type and
 * orderindex. GetLand and GetLandElements then return entries by position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;

public class RandomLandParseXML : BaseParseXML
{
    public static int index;

    public RandomLandParseXML()
    {
        configName = "RandomLandConfig.xml";
    }

    //存放读取到的地图单元列表
    public static List<RandomLand> landList = new List<RandomLand>();
    //存放读取到的元素单元列表
    public static List<RandomlandElement> landElement = new List<RandomlandElement>();

    //xml解析
    public override void parseXML(WWW www)
    {
        //记载配置
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNodeList map = xmldoc.SelectSingleNode("map").ChildNodes;

        //循环读取属性信息
        foreach (XmlNode node in map)
        {
            string key = node.Name;
            // Sections with any other name are skipped. A section name may repeat, and each
            // occurrence appends to the same list.
            switch (key)
            {
                case "sprite":
                    // The foreach casts every child to XmlElement, so a comment or text node
                    // inside a section throws InvalidCastException.
                    foreach (XmlElement xx in node)
                    {
                        RandomlandElement land = new RandomlandElement();
                        land.x = int.Parse(xx.GetAttribute("x"));
                        land.y = int.Parse(xx.GetAttribute("y"));
                        land.resource = xx.GetAttribute("resource");
                        land.type = int.Parse(xx.GetAttribute("type"));
                        land.orderindex = int.Parse(xx.GetAttribute("orderindex"));

                        landElement.Add(land);

                    }
                    break;

                case "road":
                    foreach (XmlElement element in node)
                    {
                        RandomLand land = new RandomLand();
                        land.x = int.Parse(element.GetAttribute("x"));
                        land.y = int.Parse(element.GetAttribute("y"));
                        land.resource = element.GetAttribute("resource");
                        land.type = int.Parse(element.GetAttribute("type"));
                        land.orderindex = int.Parse(element.GetAttribute("orderindex"));


                        landList.Add(land);


                    }
                    break;
            }
        }
    }

    //按索引获取地块
    public static RandomLand GetLand(int index)
    {
        // Position lookup: index 0 returns the first road element read, and indexes outside the
        // list return a new default RandomLand.
        for (int i = 0; i < landList.Count; i++)
        {
            if (i == index)
            {
                return landList[i];
            }
        }

        return new RandomLand();
    }
    /// <summary>
    /// Same position rule as GetLand, applied to the sprite list.
    /// </summary>
    public static RandomlandElement GetLandElements(int index)
    {
        for (int i = 0; i < landElement.Count; i++)
        {
            if (i == index)
            {
                return landElement[i];
            }
        }

        return new RandomlandElement();
    }
}
