/*
 * Reads each child element of "root" in roleGradeConfig.xml into a RoleGrowUpEntity and files it
 * in a static table keyed by roleId and then grade. Alongside cost and upVal, each grade holds
 * four float timings and rates, all parsed with the invariant culture. parseXML fills the table;
 * GetRoleGrowUpEntityById and GetRoleGrowCountById only read it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;
/// <summary>
/// 角色成长实体
/// </summary>
public class RoleGrowUpEntity
{
	public RoleGrowUpEntity()
	{

	}
	/// <summary>
	/// 角色Id
	/// </summary>
	public int roleId
	{
		get;
		set;
	}
	/// <summary>
	/// 角色等级
	/// </summary>
	public byte grade
	{
		get;
		set;
	}
	/// <summary>
	/// 消耗货币类型
	/// </summary>
	public byte currency
	{
		get;
		set;
	}
	/// <summary>
	/// 增长幅度
	/// </summary>
	public float upVal
	{
		get;
		set;
	}
	/// <summary>
	/// 消耗值
	/// </summary>
	public int costNum
	{
		get;
		set;
	}
	/// <summary>
	/// 角色飞行时间
	/// </summary>
	public float flyCarTime
	{
		get;
		set;
	}
	/// <summary>
	/// 磁铁时间
	/// </summary>
	public float magnetTime
	{
		get;
		set;
	}
	/// <summary>
	/// 上帝模式时间
	/// </summary>
	public float godTime
	{
		get;
		set;
	}
	/// <summary>
	/// 飞行星星掉落几率
	/// </summary>
	public float flyStarRate
	{
		get;
		set;
	}
}
/// <summary>
/// 角色成长xml解析
/// </summary>
public class RoleGrowUpParseXML : BaseParseXML
{
	/// <summary>
	/// Outer key is roleId, inner key is grade; one entity per role and grade.
	/// </summary>
	public static Dictionary<int, Dictionary<byte, RoleGrowUpEntity>> roleGrowUpDict = new Dictionary<int, Dictionary<byte, RoleGrowUpEntity>>();
	public RoleGrowUpParseXML()
	{
		configName = "roleGradeConfig.xml";
	}
	public override void parseXML(WWW www)
	{
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(www.text);
		XmlNode map = xmldoc.SelectSingleNode("root");
		foreach (XmlNode node in map)
		{
			XmlElement element = (XmlElement)node;
			RoleGrowUpEntity noit = new RoleGrowUpEntity();
			noit.roleId = int.Parse(element.GetAttribute("roleId"));
			// grade and currency are bytes, so values above 255 throw OverflowException.
			noit.grade = byte.Parse(element.GetAttribute("grade"));
			noit.currency = byte.Parse(element.GetAttribute("currency"));
			noit.upVal = float.Parse(element.GetAttribute("upVal"), System.Globalization.CultureInfo.InvariantCulture);
			noit.costNum = int.Parse(element.GetAttribute("costNum"));
			noit.flyCarTime = float.Parse(element.GetAttribute("flyCarTime"), System.Globalization.CultureInfo.InvariantCulture);
			noit.magnetTime = float.Parse(element.GetAttribute("magnetTime"), System.Globalization.CultureInfo.InvariantCulture);
			noit.godTime = float.Parse(element.GetAttribute("godTime"), System.Globalization.CultureInfo.InvariantCulture);
			noit.flyStarRate = float.Parse(element.GetAttribute("flyStarRate"), System.Globalization.CultureInfo.InvariantCulture);
			// The inner table is created on a role's first row, so a role's rows need not be
			// adjacent.
			if (!roleGrowUpDict.ContainsKey(noit.roleId))
			{
				roleGrowUpDict.Add(noit.roleId, new Dictionary<byte, RoleGrowUpEntity>());
			}
			// A repeated roleId and grade pair throws ArgumentException.
			roleGrowUpDict[noit.roleId].Add(noit.grade, noit);
		}
	}
	/// <summary>
	/// 根据Id跟等级角色成长实体
	/// </summary>
	/// <param name="_id"></param>
	/// <param name="_grade"></param>
	/// <returns></returns>
	public static RoleGrowUpEntity GetRoleGrowUpEntityById(int _id, byte _grade)
	{
		if (roleGrowUpDict.ContainsKey(_id)&&roleGrowUpDict[_id].ContainsKey(_grade))
		{
			return roleGrowUpDict[_id][_grade];
		}
		// A miss on either key yields a new entity with all fields zero.
		return new RoleGrowUpEntity();
	}
    /// <summary>
    /// 获取角色成长总等级
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static int GetRoleGrowCountById(int _id )
    {
        // Returns how many grades were loaded, not the top grade: grades 1, 2 and 5 give 3. An
        // unknown roleId throws KeyNotFoundException.
        return roleGrowUpDict[_id].Count;
    }
}
