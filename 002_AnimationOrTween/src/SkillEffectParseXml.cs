/*
 * Reads each child element of "root" in skillEffect.xml into a SkillEffectEntity keyed by
 * effectId, splitting its type attribute into a list of integers. GetSkillEffectEntityById serves
 * that static table once parseXML has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;
/// <summary>
/// 技能特效实体
/// </summary>
public class SkillEffectEntity
{
    public SkillEffectEntity()
    {

    }
    /// <summary>
    /// 技能特效Id
    /// </summary>
    public int effectId
    {
        get;
        set;
    }
    /// <summary>
    /// 特效描述
    /// </summary>
    public string effectDesc
    {
        get;
        set;
    }
    /// <summary>
    /// 图标id
    /// </summary>
    public string iconId
    {
        get;
        set;
    }
    /// <summary>
    /// 叠加情况
    /// </summary>
    public int superposition
    {
        get;
        set;
    }
    /// <summary>
    /// 影响类型
    /// </summary>
    public List<int> type
    {
        get;
        set;
    }
    /// <summary>
    /// 影响子类型
    /// </summary>
    public int subType
    {
        get;
        set;
    }
    //道具增幅（数值）
    public float propVal
    {
        get;
        set;
    }
    //载具增幅（浮点数）
    public float assistVal
    {
        get;
        set;
    }
    //特殊数值
    public float specialVal
    {
        get;
        set;
    }
}
/// <summary>
/// 技能特效xml解析
/// </summary>
public class SkillEffectParseXml : BaseParseXML
{
     /// <summary>
     /// Keyed by effectId. It is filled only by parseXML and never cleared, so parsing again throws
     /// on the first repeated id.
     /// </summary>
     public static Dictionary<int, SkillEffectEntity> skillEffectDict = new Dictionary<int, SkillEffectEntity>();
     public SkillEffectParseXml()
    {
        configName = "skillEffect.xml";
    }
     /// <summary>
     /// Separator for the type attribute, reused for every row.
     /// </summary>
     char [] typeSeparator = new char[]{'-'};
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            SkillEffectEntity noit = new SkillEffectEntity();
            noit.effectId = int.Parse(element.GetAttribute("effectId"));
            noit.effectDesc = element.GetAttribute("effectDesc");
            // iconId is kept as text, not parsed as a number.
            noit.iconId = element.GetAttribute("iconId");
            noit.superposition = int.Parse(element.GetAttribute("superposition"));
            noit.type = new List<int>();
            // type is '-'-separated: "1-3" gives 1 and 3, and a single "4" gives just 4. An empty
            // attribute throws FormatException.
            string[] str = element.GetAttribute("type").Split(typeSeparator);
            for (int i = 0; i < str.Length; i++)
            {
                noit.type.Add(int.Parse(str[i]));
            }
            noit.subType = int.Parse(element.GetAttribute("subType"));
            // These three floats are parsed with the current thread culture, so the decimal
            // separator they accept follows the device locale.
            noit.propVal = float.Parse(element.GetAttribute("propVal"));
            noit.assistVal = float.Parse(element.GetAttribute("assistVal"));
            noit.specialVal = float.Parse(element.GetAttribute("specialVal"));
            // A repeated effectId throws ArgumentException.
            skillEffectDict.Add(noit.effectId, noit);
        }
    }
    /// <summary>
    /// 根据Id获取技能特效实体
    /// </summary>
    /// <param name="_Id"></param>
    /// <returns></returns>
    public static SkillEffectEntity GetSkillEffectEntityById(int _Id)
    {
        if (skillEffectDict.ContainsKey(_Id))
        {
            return skillEffectDict[_Id];
        }
        else
        {
            // Unknown ids yield a new entity whose type list is null, while parsed entities always
            // have one.
            return new SkillEffectEntity();
        }
    }
}
