/*
 * Reads loadingTipsConfig.xml and appends the content attribute of each element under root to the
 * static tipsContent list, in file order.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;


public class LoadingTipsParseXml : BaseParseXML
{
    public LoadingTipsParseXml()
    {
        configName = "loadingTipsConfig.xml";
    }

    /// <summary>
    /// Parsing again appends duplicates, as nothing in this class clears the list.
    /// </summary>
    public static List<string> tipsContent = new List<string>();

    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            // The entity only carries the text; the list stores the string itself.
            LoadingTipsEntity loadingTipsEntity = new LoadingTipsEntity();
            loadingTipsEntity.content = itemEle.GetAttribute("content");
            tipsContent.Add(loadingTipsEntity.content);
        }
    }
}
