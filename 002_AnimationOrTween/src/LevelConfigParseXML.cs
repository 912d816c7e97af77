/*
 * Unity component that loads LevelConfig.xml with a coroutine and fills the static level map from
 * Level to LevelCount. It then activates the Child and Root objects and sets isFinish.
 * GetLevelCount reads the map.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using UnityEngine;



public class LevelConfigParseXML : MonoBehaviour
{
    public static Dictionary<int, int> level = new Dictionary<int, int>();
    public GameObject Child;
    public GameObject Root;
    public static bool isFinish = false;

    void Start()
    {
    }

    /// <summary>
    /// As an IEnumerator, this does nothing until it is run as a coroutine; yielding the WWW then
    /// resumes once the request completes.
    /// </summary>
    public IEnumerator DownAndParseXml()
    {
        string loadUrl = GameUtils.GetAssetPath() + "/Config/LevelConfig.xml";
        WWW www = new WWW(loadUrl);
        yield return www;
        if (www.isDone)
        {
            parseXML(www);
            Child.SetActive(true);
            Root.SetActive(true);
            // Set after the map is filled and both objects are active; nothing in this class
            // resets it to false.
            isFinish = true;
        }
    }

    private void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text);
        XmlNode root = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode itemNode in root)
        {
            XmlElement itemEle = (XmlElement)itemNode;
            int Level = int.Parse(itemEle.GetAttribute("Level"));
            int LevelCount = int.Parse(itemEle.GetAttribute("LevelCount"));
            level.Add(Level, LevelCount);
        }
    }
    /// <summary>
    /// Returns -1 for levels not in the map, e.g. before loading has finished.
    /// </summary>
    public static int GetLevelCount(int levels)
    {
        if (level.ContainsKey(levels))
        {
            return level[levels];
        }
        return -1;
    }
}
