using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
public class SkillEntity
{
    /// <summary>
    /// 唯一编号
    /// </summary>
    public int skillId { get; set; }

    /// <summary>
    /// 技能名字
    /// </summary>
    public string skillName { get; set; }

    /// <summary>
    /// 技能描述
    /// </summary>
    public string skillDesc { get; set; }

    /// <summary>
    /// 技能图标
    /// </summary>
    public string iconId { get; set; }

    /// <summary>
    /// 技能动画
    /// </summary>
    public string assetId { get; set; }

    /// <summary>
    /// 技能类型
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 技能开启条件类型
    /// </summary>
    public List<float> condition { get; set; }
    /// <summary>
    /// 最高只能启动几次
    /// </summary>
    public int conditionLimit { get; set; }

    /// <summary>
    /// 消耗蓝
    /// </summary>
    public int consume { get; set; }

    /// <summary>
    /// 技能影响属性类型
    /// </summary>
    public int skillEffectType { get; set; }

    /// <summary>
    /// 技能影响属性的值
    /// </summary>
    public List<int> skillEffectVal { get; set; }
}

public class SkillParseXml : BaseParseXML 
{

	/// <summary>
	/// This dictionary is static, so it is shared by every parser instance and persists across
	/// parses.
	/// </summary>
	public static Dictionary<int, SkillEntity> SkillEntityDict = new Dictionary<int, SkillEntity>();
    
	char[] bb= new char[]{'-'};

	public SkillParseXml()
    {
        configName = "skillnew.xml";
    }
    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();

        //读取xml 的配置文件
        xmlDoc.LoadXml(www.text);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");
        // Each child of root is cast to XmlElement. A comment or text node there makes the cast
        // throw.
        foreach (XmlNode node in rootNode)
        {
			XmlElement ele =  (XmlElement)node;
			SkillEntity st=new SkillEntity();
			st.skillId=int.Parse(ele.GetAttribute("skillId"));
			st.skillName=ele.GetAttribute("skillName");
			st.skillDesc=ele.GetAttribute("skillDesc");
			st.iconId=ele.GetAttribute("iconId");
			st.assetId=ele.GetAttribute("assetId");
			st.type=int.Parse(ele.GetAttribute("type"));
			st.condition=new List<float>();
			// For example, "0.5-3" gives [0.5, 3]. An empty attribute splits to a single "" and
			// float.Parse throws. Parsing follows the current culture's decimal separator.
			string[] ss=ele.GetAttribute("condition").Split(bb);
			for(int i=0;i<ss.Length;i++){
				st.condition.Add(float.Parse(ss[i]));
			}
			st.conditionLimit=int.Parse(ele.GetAttribute("conditionLimit"));
			st.consume=int.Parse(ele.GetAttribute("consume"));
			st.skillEffectType=int.Parse(ele.GetAttribute("skillEffectType"));
			st.skillEffectVal=new List<int>();
			string[] sss=ele.GetAttribute("skillEffectVal").Split(bb);
			for(int i=0;i<sss.Length;i++){
				// For example, "10-20-30" gives [10, 20, 30], read as integers.
				st.skillEffectVal.Add(int.Parse(sss[i]));
			}
            
			// A repeated skillId throws ArgumentException, and so does running parseXML a second
			// time without clearing the dictionary.
			SkillEntityDict.Add(st.skillId, st);
        }
    }
    public static SkillEntity GetSkillEntityById(int _Id)
    {
		if (SkillEntityDict.ContainsKey(_Id))
        {
			return SkillEntityDict[_Id];
        }
        else
        {
			// The fallback has skillId 0, null strings and null lists. It is a new object each
			// call and is not stored.
			return new SkillEntity();
        }
    }
}
