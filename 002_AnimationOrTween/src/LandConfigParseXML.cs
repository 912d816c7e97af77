/*
 * Parses one level map file, named from a key (e.g. key '3' gives 'lv3.xml'), into lists of road
 * and sprite placements. parseXML walks the children of map: a sprite node fills landElement and a
 * road node fills landList. Each list is then stored under listKey in a static dictionary shared
 * by all instances. GetLandList and GetLandElement read those dictionaries by key and return a new
 * empty list for a key that was never stored.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;


public class LandConfigParseXML : BaseParseXML
{
    /// <summary>
    /// These hold the lists this instance parsed most recently; the same list objects are also
    /// placed in the static dictionaries.
    /// </summary>
    public List<RandomLand> landList;
    public List<RandomlandElement> landElement;
    public static int index = 0;
    private string listKey;
    private static Dictionary<string, int> bl;

    public LandConfigParseXML() { }
    public LandConfigParseXML(string key)
    {
        // listKey is the dictionary key that parseXML stores under; the parameterless constructor
        // leaves both it and configName unset.
        listKey = key;
        configName = "lv" + key + ".xml";
    }

    public static Dictionary<string, List<RandomLand>> dictLandList = new Dictionary<string, List<RandomLand>>();
    public static Dictionary<string, List<RandomlandElement>> dictLandElement = new Dictionary<string, List<RandomlandElement>>();


    public static List<RandomLand> GetLandList(string keys)
    {

        if (dictLandList.ContainsKey(keys))
        {
            return dictLandList[keys];
        }
        return new List<RandomLand>();
    }
    public static List<RandomlandElement> GetLandElement(string keys)
    {
        if (dictLandElement.ContainsKey(keys))
        {
            return dictLandElement[keys];
        }
        return new List<RandomlandElement>();
    }

    public override void parseXML(WWW www)
    {

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNodeList mapeNodeList = xmlDoc.SelectSingleNode("map").ChildNodes;
        foreach (XmlNode xn in mapeNodeList)
        {
            string nodeName = xn.Name;
            // Child node names other than sprite and road are ignored by the switch.
            switch (nodeName)
            {
                case "sprite":
                    landElement = new List<RandomlandElement>();
                    foreach (XmlElement itemEle in xn)
                    {
                        RandomlandElement itemEntity = new RandomlandElement();
                        itemEntity.x = int.Parse(itemEle.GetAttribute("x"));
                        itemEntity.y = int.Parse(itemEle.GetAttribute("y"));
                        itemEntity.resource = itemEle.GetAttribute("resource");
                        itemEntity.type = int.Parse(itemEle.GetAttribute("type"));
                        itemEntity.orderindex = int.Parse(itemEle.GetAttribute("orderindex"));
                        landElement.Add(itemEntity);
                    }
                    // Add throws if this key already has sprites, e.g. when the same level is
                    // parsed twice or a map holds two sprite nodes.
                    dictLandElement.Add(listKey, landElement);

                    break;
                case "road":
                    landList = new List<RandomLand>();
                    foreach (XmlElement itemEle in xn)
                    {
                        RandomLand itemEntity = new RandomLand();
                        itemEntity.x = int.Parse(itemEle.GetAttribute("x"));
                        itemEntity.y = int.Parse(itemEle.GetAttribute("y"));
                        itemEntity.resource = itemEle.GetAttribute("resource");
                        itemEntity.type = int.Parse(itemEle.GetAttribute("type"));
                        itemEntity.orderindex = int.Parse(itemEle.GetAttribute("orderindex"));
                        landList.Add(itemEntity);
                    }
                    // The same rule applies to road: one road node per key.
                    dictLandList.Add(listKey, landList);
                    break;
            }
        }
    }
}
