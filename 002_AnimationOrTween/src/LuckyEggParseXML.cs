/*
 * Reads every child element of "root" in LuckyEgg.xml into a LuckyEggEntity, appends them to a
 * static list in document order and serves them by position. Each entity carries one Item value
 * and seven Child/Content pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;

public class LuckyEggParseXML : BaseParseXML
{
    public static int index;

    public LuckyEggParseXML()
    {
        configName = "LuckyEgg.xml";
    }

    /// <summary>
    /// Rows are only ever appended, so each parse adds to what earlier parses loaded.
    /// </summary>
    public static List<LuckyEggEntity> landList = new List<LuckyEggEntity>();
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
            LuckyEggEntity land = new LuckyEggEntity();
            // Every attribute is required: a missing one comes back as an empty string and
            // int.Parse throws FormatException.
            land.Item = int.Parse(element.GetAttribute("Item"));
            land.Child1 = int.Parse(element.GetAttribute("Child1"));
            land.Content1 = int.Parse(element.GetAttribute("Content1"));
            land.Child2 = int.Parse(element.GetAttribute("Child2"));
            land.Content2 = int.Parse(element.GetAttribute("Content2"));
            land.Child3 = int.Parse(element.GetAttribute("Child3"));
            land.Content3 = int.Parse(element.GetAttribute("Content3"));
            land.Child4 = int.Parse(element.GetAttribute("Child4"));
            land.Content4 = int.Parse(element.GetAttribute("Content4"));
            land.Child5 = int.Parse(element.GetAttribute("Child5"));
            land.Content5 = int.Parse(element.GetAttribute("Content5"));
            land.Child6 = int.Parse(element.GetAttribute("Child6"));
            land.Content6 = int.Parse(element.GetAttribute("Content6"));
            land.Child7 = int.Parse(element.GetAttribute("Child7"));
            land.Content7 = int.Parse(element.GetAttribute("Content7"));

            landList.Add(land);
        }
    }

    //按索引获取
    public static LuckyEggEntity GetLand(int index)
    {
        // Scans for the position equal to index; with three rows, index 2 returns the third, while
        // 3 or -1 fall through.
        for (int i = 0; i < landList.Count; i++)
        {
            if (i == index)
            {
                return landList[i];
            }
        }

        // Out-of-range positions yield a new default entity rather than null.
        return new LuckyEggEntity();
    }
}
