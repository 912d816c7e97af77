/*
 * Loads boss settings from an XML config into a static map from codeId to value string, and
 * answers lookups from it. BaseParseXML's coroutine downloads the file and calls parseXML.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class BossConfigEntity{
	public string codeId { get; set;} //字段名称	
	public string value { get;set;}//字段值	
	public string desc{ get;set;}//说明
}
public class BossConfigParseXML: BaseParseXML {
		
		public BossConfigParseXML ()
		{
				configName = "bossConfig.xml";
		}


		public static  Dictionary<string, string> bossConfig = new Dictionary<string, string> ();


	
		
		public override void parseXML (WWW www)
		{
				XmlDocument doc = new XmlDocument ();
				doc.XmlResolver = null;
				doc.LoadXml (www.text);					
				XmlNode root = doc.SelectSingleNode ("root");					
				foreach (XmlNode node in root) {						
						XmlElement ele = (XmlElement)node;
						// The entity is only temporary: codeId and value are kept in the map, and
						// desc is not stored.
						BossConfigEntity entity = new BossConfigEntity ();			
						entity.codeId = ele.GetAttribute ("codeId");							
						entity.value = ele.GetAttribute ("value");							
						entity.desc = ele.GetAttribute ("desc");
						// codeIds must be unique, since Add throws on a repeat.
						bossConfig.Add (entity.codeId, entity.value);
				}
		}
		public static  string GetValueById (string _id)
		{
				if (bossConfig.ContainsKey (_id)) {
						return bossConfig [_id];
				}
				// A missing codeId returns the text Oops! rather than null.
				return "Oops!";
		}
}
