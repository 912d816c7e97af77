/*
 * Reads each child element of "root" in petConfig.xml into a PetEntiy keyed by PetId, and decodes
 * the PetSkillId attribute into a list of SkillVO. PetSkillId holds '|'-separated items, each an
 * id and a value joined by '-'. GetPetEntityById serves the resulting table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;
/// <summary>
/// 宠物实体
/// </summary>
public class PetEntiy
{
	public PetEntiy()
	{

	}
	/// <summary>
	/// 宠物Id
	/// </summary>
	public int PetId
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物类型
	/// </summary>
	public int PetType
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物名称
	/// </summary>
	public string PetName
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物吸引力
	/// </summary>
	public int PetcCaracter
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物吸引力因子
	/// </summary>
	public int PetcCaracterFactor
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物图片
	/// </summary>
	public string PetIcon
	{
		get;
		set;
	}
	/// <summary>
	/// 飞行轨迹特效名称
	/// </summary>
	public string FlyEEffectName
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物技能
	/// </summary>
	public List<SkillVO> PetSkill
	{
		get;
		set;
	}
}
/// <summary>
/// One decoded PetSkillId item: a skill id and its value.
/// </summary>
public class SkillVO
{
	public SkillVO()
	{
	}
	/// <summary>
	/// 宠物技能Id
	/// </summary>
	public int PetSkillId
	{
		get;
		set;
	}
	/// <summary>
	/// 宠物技能Value
	/// </summary>
	public int PetSkillValue
	{
		get;
		set;
	}
}
/// <summary>
/// 宠物配置
/// </summary>
public class PetParseXml : BaseParseXML
{
    //存放宠物列表
    public static Dictionary<int,PetEntiy> petDict = new Dictionary<int,PetEntiy>();
  
    public PetParseXml()
	{
		configName = "petConfig.xml";
	}
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            PetEntiy noit = new PetEntiy();
            noit.PetId = int.Parse(element.GetAttribute("PetId"));
            noit.PetType = int.Parse(element.GetAttribute("PetType"));
            noit.PetName = element.GetAttribute("PetName");
            noit.PetcCaracter = int.Parse(element.GetAttribute("PetcCaracter"));
            noit.PetcCaracterFactor = int.Parse(element.GetAttribute("PetcCaracterFactor"));
            noit.PetIcon = element.GetAttribute("PetIcon");
            noit.FlyEEffectName = element.GetAttribute("FlyEEffectName");
            //PetSkillId
            char[] newC1 = new char[] { '|' };
            char[] newC2 = new char[] { '-' };
            string[] newStr = element.GetAttribute("PetSkillId").Split(newC1);
            // PetSkill is created for every parsed pet, so it is never null here, though the
            // default entity from GetPetEntityById leaves it null.
            noit.PetSkill = new List<SkillVO>();
            for (int i = 0; i < newStr.Length; i++)
            {
                SkillVO skill = new SkillVO();
                string[] newStr1 = newStr[i].Split(newC2);
                // An item that does not split into exactly two parts still adds a SkillVO, left at
                // 0 and 0. So "3-10|5-20" gives two skills, while an empty attribute gives one
                // zeroed skill; PetSkill always has as many entries as there are '|' items.
                if (newStr1.Length == 2)
                {
                    skill.PetSkillId = int.Parse(newStr1[0]);
                    skill.PetSkillValue = int.Parse(newStr1[1]);
                }
                noit.PetSkill.Add(skill);
            }
            // A repeated PetId throws ArgumentException.
            petDict.Add(noit.PetId, noit);
        }
    }

    /// <summary>
    /// 获取宠物实体
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static PetEntiy GetPetEntityById(int _id)
    {
        if (petDict.ContainsKey(_id))
        {
            return petDict[_id];
        }
        else {
            // Unknown ids yield a new entity with zero and null fields.
            return new PetEntiy();
        }
    }
}
