/*
 * Loads achievement definitions from an XML config into a static table keyed by id, and answers
 * lookups from that table. BaseParseXML's download coroutine fetches the file named in the
 * constructor and then calls parseXML. parseXML turns each child element of root into an
 * AchievementEntity. GetAchievementEntityById reads the same static dictionary, so it finds
 * entries only after that parse has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
/// <summary>
/// One row of the achievement config; each numeric field is parsed from the XML attribute of the
/// same name.
/// </summary>
public class AchievementEntity{
	public int achievementId { get; set;} //成就ID	
	public string achievementDescription { get;set;}//成就描述	
	public string achievementIcon{ get;set;}//成就icon
	public int achievementType { get;set;}//成就类别
	public int achievementStatistics { get;set;}//成就统计batch
	public int achievementConditionId { get;set;}//成就条件ID
	public int achievementValue { get;set;}//成就值
	public int achievementRewardType { get;set;}//成就奖励类型
	public int achievementRewardPropId { get;set;}//成就奖励道具ID
	public int achievementRewardCount { get;set;}//成就奖励数目
}
public class AchievementParseXML : BaseParseXML
{
		public AchievementParseXML ()
		{
				configName = "achievementConfig.xml";
		}

		public static  Dictionary<int, AchievementEntity> achievementDict = new Dictionary<int, AchievementEntity> ();

		public static  Dictionary<int, List<AchievementEntity>> achievementTypeDict = new Dictionary<int, List<AchievementEntity>> ();

		public override void parseXML (WWW www)
		{
				XmlDocument doc = new XmlDocument ();
				// A null resolver stops the parser from fetching external resources, such as DTDs,
				// that the document refers to.
				doc.XmlResolver = null;

				doc.LoadXml (www.text);

				XmlNode root = doc.SelectSingleNode ("root");

				foreach (XmlNode node in root) {
						// The cast requires every child of root to be an element; a comment or
						// text node would throw InvalidCastException.
						XmlElement ele = (XmlElement)node;

						AchievementEntity entity = new AchievementEntity ();
						// GetAttribute gives an empty string for a missing attribute, so
						// Int32.Parse throws FormatException and the remaining rows are not read.
						entity.achievementId = System.Int32.Parse (ele.GetAttribute ("achievementId"));
						
						entity.achievementDescription = ele.GetAttribute ("achievementDescription");
						
						entity.achievementIcon = ele.GetAttribute ("achievementIcon");
						
						entity.achievementType = System.Int32.Parse (ele.GetAttribute ("achievementType"));
						
						entity.achievementStatistics = System.Int32.Parse (ele.GetAttribute ("achievementStatistics"));

						entity.achievementConditionId = System.Int32.Parse (ele.GetAttribute ("achievementConditionId"));
						
						entity.achievementValue = System.Int32.Parse (ele.GetAttribute ("achievementValue"));
						
						entity.achievementRewardType = System.Int32.Parse (ele.GetAttribute ("achievementRewardType"));
						
						entity.achievementRewardPropId = System.Int32.Parse (ele.GetAttribute ("achievementRewardPropId"));
						
						entity.achievementRewardCount = System.Int32.Parse (ele.GetAttribute ("achievementRewardCount"));
					

						// Ids must be unique: Add throws on a repeat, including when the file is
						// parsed a second time into this static dictionary.
						achievementDict.Add (entity.achievementId, entity);
						
				}
		}
		
		public static  AchievementEntity GetAchievementEntityById (int _id)
		{
				// A missing id yields a fresh entity with default fields, not null.
				if (achievementDict.ContainsKey (_id)) {
						return achievementDict[_id];
				}
				return new AchievementEntity ();
		}
}
