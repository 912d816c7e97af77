/*
 * Loads diamond purchase offers, with their rmb price, from an XML config into a static table
 * keyed by goodsId. BaseParseXML's coroutine downloads the file and calls parseXML before any
 * lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class BuyDiamondParseXML : BaseParseXML
{
		public BuyDiamondParseXML ()
		{
				configName = "buyDiamondConfig.xml";
		}
		
		public static  Dictionary<int, BuyDiamond> buyDiamondDict = new Dictionary<int, BuyDiamond> ();

		public override void parseXML (WWW www)
		{
				XmlDocument doc = new XmlDocument ();
				doc.XmlResolver = null;
				doc.LoadXml (www.text);

				XmlNode root = doc.SelectSingleNode ("root");
		
				foreach (XmlNode node in root) {
						XmlElement ele = (XmlElement)node;
						
						BuyDiamond entity = new BuyDiamond ();
						
						// goodsId, diamond and rmb must be present whole numbers, or Int32.Parse
						// throws and parsing stops at that row.
						entity.GoodsId = System.Int32.Parse (ele.GetAttribute ("goodsId"));
						
						entity.Diamond = System.Int32.Parse (ele.GetAttribute ("diamond"));

						entity.RMB = System.Int32.Parse (ele.GetAttribute ("rmb"));
						
						entity.Icon = ele.GetAttribute ("icon");
						
						entity.Description = ele.GetAttribute ("description");
						
						
						// A repeated goodsId makes Add throw.
						buyDiamondDict.Add (entity.GoodsId, entity);
						
				}
		}
		
		public static  BuyDiamond GetPropById (int _id)
		{
				if (buyDiamondDict.ContainsKey (_id)) {
						return buyDiamondDict [_id];
				}
				// An unknown id gets a new default BuyDiamond instead of null.
				return new BuyDiamond ();
		}
}
