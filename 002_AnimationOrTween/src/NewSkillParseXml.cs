/*
 * Reads each child element of "root" in skillConfig.xml into a Skill and files it by skillId and
 * then level, so one skill can hold a row per level. GetSkill looks up a single skill level.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;

public class NewSkillParseXml: BaseParseXML
{
   
    public NewSkillParseXml()
    {
        configName = "skillConfig.xml";
    }
    public static Dictionary<int,Dictionary<int,Skill>> skillDict = new Dictionary<int,Dictionary<int,Skill>>();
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
            Skill skill = new Skill();
            skill.skillId = int.Parse(element.GetAttribute("skillId"));
            skill.level = int.Parse(element.GetAttribute("level"));
            skill.icon = element.GetAttribute("icon");
            skill.value = float.Parse(element.GetAttribute("value"), System.Globalization.CultureInfo.InvariantCulture);
            skill.cost = int.Parse(element.GetAttribute("cost"));
            skill.skillName = element.GetAttribute("skillName");
            skill.description = element.GetAttribute("description");
            // status is a byte; values above 255 throw OverflowException.
            skill.status = byte.Parse(element.GetAttribute("status"));
            if (!skillDict.ContainsKey(skill.skillId))
            {
                skillDict.Add(skill.skillId, new Dictionary<int,Skill>());
            }
            // A repeated skillId and level pair throws ArgumentException.
            skillDict[skill.skillId].Add(skill.level, skill);
        }
    }

    /// <summary>
    /// Both arguments are bytes widened to int for the lookup, so only ids and levels from 0 to 255
    /// can be reached. A miss yields a new Skill.
    /// </summary>
    public static Skill GetSkill(byte id,byte level)
    {
        if (skillDict.ContainsKey(id) && skillDict[id].ContainsKey(level))
        {
            return skillDict[id][level];
        }
        return new Skill();
    }
   
	
}
