/*
 * Loads corn purchase offers from an XML config into a static table keyed by goodsId.
 * BaseParseXML's coroutine downloads the file and must call parseXML before lookups can find
 * anything.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class BuyCornParseXML : BaseParseXML
{
		public BuyCornParseXML ()
		{
				configName = "buyCornConfig.xml";
		}

		public static  Dictionary<int, BuyCorn> buyCornDict = new Dictionary<int, BuyCorn> ();

		public override void parseXML (WWW www)
		{
				XmlDocument doc = new XmlDocument ();
				doc.XmlResolver = null;
				
				doc.LoadXml (www.text);
				
				XmlNode root = doc.SelectSingleNode ("root");
				
				foreach (XmlNode node in root) {
						XmlElement ele = (XmlElement)node;
						
						BuyCorn entity = new BuyCorn ();
			
						// Numeric attributes must be present and integral, or Int32.Parse throws
						// and the remaining rows are not read.
						entity.GoodsId = System.Int32.Parse (ele.GetAttribute ("goodsId"));
			
						entity.Corn = System.Int32.Parse (ele.GetAttribute ("corn"));
			
						entity.Diamond = System.Int32.Parse (ele.GetAttribute ("diamond"));
			
						entity.Icon = ele.GetAttribute ("icon");
			
						entity.Description = ele.GetAttribute ("description");
			
			
						// A repeated goodsId makes Add throw.
						buyCornDict.Add (entity.GoodsId, entity);

				}
		}
		public static  BuyCorn GetPropById (int _id)
		{
				if (buyCornDict.ContainsKey (_id)) {
						return buyCornDict [_id];
				}
				// An unknown id gets a new default BuyCorn, not null.
				return new BuyCorn ();
		}
}
