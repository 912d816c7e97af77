/*
 * Turns each child element of the "root" node in carGradeConfig.xml into a CarGrowUpEntity and
 * files it in a static table keyed first by carId and then by grade. parseXML must run before the
 * static lookups, which only read that table. The table is never cleared, so parsing the same data
 * again throws on the first repeated grade.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using LitJson;
/// <summary>
/// 送货车成长实体
/// </summary>
public class CarGrowUpEntity
{
	public CarGrowUpEntity()
	{

	}
	/// <summary>
	/// 送货车Id
	/// </summary>
	public int carId
	{
		get;
		set;
	}
	/// <summary>
	/// 送货车等级
	/// </summary>
	public byte grade
	{
		get;
		set;
	}
	/// <summary>
	/// 消耗货币
	/// </summary>
	public byte currency
	{
		get;
		set;
	}
	/// <summary>
	/// 增幅
	/// </summary>
	public float upVal
	{
		get;
		set;
	}
	/// <summary>
	/// 消耗数量
	/// </summary>
	public int costNum
	{
		get;
		set;
	}
	/// <summary>
	/// 加分
	/// </summary>
	public float addScore
	{
		get;
		set;
	}
	/// <summary>
	/// 加的玉米
	/// </summary>
	public float addCorn
	{
		get;
		set;
	}
}
/// <summary>
/// 送货车成长xml解析
/// </summary>
public class CarGrowUpParseXML : BaseParseXML
{
	/// <summary>
	/// Outer key is carId, inner key is grade; each car holds one entity per grade.
	/// </summary>
	public static Dictionary<int, Dictionary<byte, CarGrowUpEntity>> carGrowUpDict = new Dictionary<int, Dictionary<byte, CarGrowUpEntity>>();
	public CarGrowUpParseXML()
	{
		configName = "carGradeConfig.xml";
	}
	public override void parseXML(WWW www)
	{
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(www.text);
		XmlNode map = xmldoc.SelectSingleNode("root");
		// Each child is cast to XmlElement, so a comment or text node directly under "root" throws
		// InvalidCastException.
		foreach (XmlNode node in map)
		{
			XmlElement element = (XmlElement)node;
			CarGrowUpEntity noit = new CarGrowUpEntity();
			noit.carId = int.Parse(element.GetAttribute("carId"));
			// byte.Parse throws OverflowException for grades above 255, and FormatException for a
			// missing attribute, which GetAttribute returns as an empty string.
			noit.grade = byte.Parse(element.GetAttribute("grade"));
			noit.currency = byte.Parse(element.GetAttribute("currency"));
			noit.upVal = float.Parse(element.GetAttribute("upVal"), System.Globalization.CultureInfo.InvariantCulture);
			noit.costNum = int.Parse(element.GetAttribute("costNum"));
			noit.addScore = float.Parse(element.GetAttribute("addScore"), System.Globalization.CultureInfo.InvariantCulture);
			noit.addCorn = float.Parse(element.GetAttribute("addCorn"), System.Globalization.CultureInfo.InvariantCulture);
			// The inner table is created on the first row seen for a car, so one car's rows need
			// not be adjacent.
			if (!carGrowUpDict.ContainsKey(noit.carId))
			{
				carGrowUpDict.Add(noit.carId, new Dictionary<byte, CarGrowUpEntity>());
			}
			carGrowUpDict[noit.carId].Add(noit.grade, noit);
		}
	}
	/// <summary>
	/// 获取送货车成长实体
	/// </summary>
	/// <param name="_id"></param>
	/// <param name="_grade"></param>
	/// <returns></returns>
	public static CarGrowUpEntity GetCarGrowUpEntityById(int _id, byte _grade)
	{
		if (carGrowUpDict.ContainsKey(_id) && carGrowUpDict[_id].ContainsKey(_grade))
		{
			return carGrowUpDict[_id][_grade];
		}
		// A missing car or grade yields a new entity with all fields zero rather than null.
		return new CarGrowUpEntity();
	}
	/// <summary>
	/// 获取总共等级
	/// </summary>
	/// <param name="_id"></param>
	/// <returns></returns>
	public static int GetCarGrowCountById(int _id)
	{
   // Counts the grades loaded for the car, not the highest grade: grades 1, 2 and 5 give 3. An
   // unknown id throws KeyNotFoundException.
   return	carGrowUpDict[_id].Count;
	}
}
