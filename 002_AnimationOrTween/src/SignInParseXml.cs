/*
 * Reads each child element of "root" in signInConfig.xml into a SignInEntity and files it by month
 * and then times, so each month holds one entry per sign-in count. The rewards and
 * accumulateRewards attributes each hold three '-'-separated integers, decoded into a
 * SignInRewardVO as type, id and number. GetSignInByTimes and GetSignInCountByMonth read the table
 * that parseXML fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;
/// <summary>
/// 签到实体
/// </summary>
public class SignInEntity
{
    public SignInEntity()
    {

    }
    /// <summary>
    /// 签到Id
    /// </summary>
    public int signInId
    {
        get;
        set;
    }
    /// <summary>
    /// 签到月份
    /// </summary>
    public byte signInMonth
    {
        get;
        set;
    }
    /// <summary>
    /// 签到次数
    /// </summary>
    public byte signInTimes
    {
        get;
        set;
    }
    /// <summary>
    /// 签到奖励
    /// </summary>
    public SignInRewardVO SignInReward
    {
        get;
        set;
    }
    /// <summary>
    /// 累计签到奖励
    /// </summary>
    public SignInRewardVO AccumulateSignInReward 
    {
        get;
        set;
    }
}
 /// <summary>
 /// One decoded reward: type, id and number, all zero when the source text did not split into three
 /// parts.
 /// </summary>
 public class SignInRewardVO
{
	public SignInRewardVO()
	{
	}
	public int signInRewardType
	{
		get;
		set;
	}
	public int signInRewardId
	{
		get;
		set;
	}
	public int signInRewardNum
	{
		get;
		set;
	}
}
/// <summary>
/// 签到xml解析
/// </summary>
public class SignInParseXML : BaseParseXML
{
    /// <summary>
    /// Outer key is month, inner key is times; signInId is stored on the entity but is not a key.
    /// </summary>
    public static Dictionary<byte, Dictionary<byte,SignInEntity>> signInDict = new Dictionary<byte, Dictionary<byte,SignInEntity>>();
    public SignInParseXML()
    {
        configName = "signInConfig.xml";
    }
    public override void parseXML(WWW www)
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(www.text);
        XmlNode map = xmldoc.SelectSingleNode("root");
        foreach (XmlNode node in map)
        {
            XmlElement element = (XmlElement)node;
            SignInEntity noit = new SignInEntity();
            noit.signInId = int.Parse(element.GetAttribute("id"));
            // month and times are bytes; values above 255 throw OverflowException.
            noit.signInMonth = byte.Parse(element.GetAttribute("month"));
            noit.signInTimes = byte.Parse(element.GetAttribute("times"));
            
            //签到奖励
          char[]  newC1 = new char[] { '-' };
          string[] newStr = element.GetAttribute("rewards").Split(newC1);
          noit.SignInReward = new SignInRewardVO();
            // Only text with exactly three parts is decoded: "2-1001-50" gives type 2, id 1001 and
            // number 50. An empty value, or one with another number of parts, leaves the reward at
            // zeros instead of throwing.
            if (newStr.Length == 3)
            {
                noit.SignInReward.signInRewardType = int.Parse(newStr[0]);
                noit.SignInReward.signInRewardId = int.Parse(newStr[1]);
                noit.SignInReward.signInRewardNum = int.Parse(newStr[2]);
            }
            //累计签到奖励
            string[] newStr1 = element.GetAttribute("accumulateRewards").Split(newC1);
            noit.AccumulateSignInReward = new SignInRewardVO();
            if (newStr1.Length == 3)
            {
                noit.AccumulateSignInReward.signInRewardType = int.Parse(newStr1[0]);
                noit.AccumulateSignInReward.signInRewardId = int.Parse(newStr1[1]);
                noit.AccumulateSignInReward.signInRewardNum = int.Parse(newStr1[2]);
            }
            if (!signInDict.ContainsKey(noit.signInMonth))
            {
                signInDict.Add(noit.signInMonth, new Dictionary<byte, SignInEntity>());
            }
            // A repeated month and times pair throws ArgumentException.
            signInDict[noit.signInMonth].Add(noit.signInTimes, noit);
        }
    }
    /// <summary>
    /// 根据月份跟签到次数获取签到实体
    /// </summary>
    /// <param name="month"></param>
    /// <param name="times"></param>
    /// <returns></returns>
    public static SignInEntity GetSignInByTimes(byte month, byte times)
    { 
    if(signInDict.ContainsKey(month)&&signInDict[month].ContainsKey(times))
    {
        return signInDict[month][times];
    }
        // A miss yields a new entity whose reward objects are null, unlike parsed entries, which
        // always have both.
        return new SignInEntity();
    }
    /// <summary>
    /// 根据月份获取签到列表总共的数量
    /// </summary>
    /// <param name="month"></param>
    /// <returns></returns>
    public static int GetSignInCountByMonth(byte month)
    {
        // Counts the entries loaded for the month; an unknown month throws KeyNotFoundException.
        return signInDict[month].Count;
    }
}
