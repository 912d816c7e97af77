/*
 * Reads each child element of "root" in rewardShowConfig.xml into a RewardShowEntity of five
 * integers keyed by rewardShowId, and returns entries by id from that static table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;
/// <summary>
/// Plain holder for one rewardShowConfig row; all five fields are integers.
/// </summary>
public class RewardShowEntity
{
    public RewardShowEntity()
    {

    }
    /// <summary>
    /// 领取图标Id
    /// </summary>
    public int rewardShowId
    {
        get;
        set;
    }

    /// <summary>
    /// 奖励类型
    /// </summary>
    public int rewardShowType
    {
        get;
        set;
    }

    /// <summary>
    /// 动画Id
    /// </summary>
    public int rewardShowIconId
    {
        get;
        set;
    }

    /// <summary>
    /// 动画名称
    /// </summary>
    public int rewardShowName
    {
        get;
        set;
    }

    /// <summary>
    /// 动画位置
    /// </summary>
    public int rewardShowPosition
    {
        get;
        set;
    }
}
public class RewardShowParseXML : BaseParseXML
{
    /// <summary>
    /// Keyed by rewardShowId and filled only by parseXML.
    /// </summary>
    public static Dictionary<int, RewardShowEntity> rewardShowDict = new Dictionary<int, RewardShowEntity>();
    public RewardShowParseXML()
    {
        configName = "rewardShowConfig.xml";
    }
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            RewardShowEntity rewardDropEntity = new RewardShowEntity();
            rewardDropEntity.rewardShowId = int.Parse(element.GetAttribute("rewardShowId"));
            rewardDropEntity.rewardShowType = int.Parse(element.GetAttribute("rewardShowType"));
            rewardDropEntity.rewardShowIconId = int.Parse(element.GetAttribute("rewardShowIconId"));
            // rewardShowName is an integer, so the attribute must be numeric; text there makes
            // int.Parse throw FormatException.
            rewardDropEntity.rewardShowName = int.Parse(element.GetAttribute("rewardShowName"));
            rewardDropEntity.rewardShowPosition = int.Parse(element.GetAttribute("rewardShowPosition"));
            // A repeated rewardShowId throws ArgumentException, leaving earlier rows loaded.
            rewardShowDict.Add(rewardDropEntity.rewardShowId, rewardDropEntity);
        }
    }
    /// <summary>
    /// 获取奖励展示实体
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static RewardShowEntity GetReWardShowEntityById(int _id)
    {
        if (rewardShowDict.ContainsKey(_id))
        {
            return rewardShowDict[_id];
        }
        else
        {
            // Unknown ids yield a new entity with all fields zero rather than null.
            return new RewardShowEntity();
        }
    }
}
