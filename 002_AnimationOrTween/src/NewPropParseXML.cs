/*
 * Reads each child element of "root" in propConfig.xml into a Prop and indexes the same object
 * twice: by propId in propDict, and by propType in propTypeDict, where each type keeps its props
 * in document order. GetPropById reads propDict only.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;

public class NewPropParseXML : BaseParseXML
{
    //构造参数 初始化xml信息
    public NewPropParseXML()
    {
        configName = "propConfig.xml";
    }
    public static Dictionary<int, Prop> propDict = new Dictionary<int, Prop>();
    /// <summary>
    /// Lists here share their Prop objects with propDict, so a change made through one is visible
    /// through the other.
    /// </summary>
    public static Dictionary<int, List<Prop>> propTypeDict = new Dictionary<int, List<Prop>>();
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
            Prop prop = new Prop();
            prop.propId = int.Parse(element.GetAttribute("propId"));
            prop.propName = element.GetAttribute("propName");
            prop.price = int.Parse(element.GetAttribute("price"));
            prop.currency = element.GetAttribute("currency");
            prop.description = element.GetAttribute("description");
            prop.function = element.GetAttribute("function");
            prop.propType = int.Parse(element.GetAttribute("propType"));
            // Parsed with the invariant culture, so value must use a dot for decimals on every
            // device.
            prop.value = float.Parse(element.GetAttribute("value"), System.Globalization.CultureInfo.InvariantCulture);
            prop.icon = element.GetAttribute("icon");
            prop.subType = int.Parse(element.GetAttribute("subType"));
            //skillIds
            prop.skillIds = new List<int>();
            // skillIds is '|'-separated: "3|7" gives 3 and 7. An empty attribute throws
            // FormatException, so a prop with no skills still needs a number here.
            string[] str1 = element.GetAttribute("skillIds").Split('|');
            for (int i = 0; i < str1.Length; i++)
            {
                prop.skillIds.Add(int.Parse(str1[i]));
            }
            prop.costType = int.Parse(element.GetAttribute("costType"));
            prop.wheelIcon = element.GetAttribute("wheelIcon");


            //分类型字典
            propDict.Add(prop.propId, prop);
            if (!propTypeDict.ContainsKey(prop.propType))
            {
                propTypeDict.Add(prop.propType, new List<Prop>());
            }
            propTypeDict[prop.propType].Add(prop);
        }
    }
    /// <summary>
    /// 根据ID获取道具数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static Prop GetPropById(int _id)
    {
        if (propDict.ContainsKey(_id))
        {
            return propDict[_id];
        }
        // Unknown ids yield a new Prop rather than null.
        return new Prop();
    }
}
