/*
 * Loads collectible definitions from an XML config into a static table keyed by cellectId.
 * BaseParseXML's coroutine downloads the file and calls parseXML, after which GetCellectEntityById
 * can find entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class CellectParseXML : BaseParseXML
{
	public CellectParseXML ()
	{
		configName = "cellect.xml";
	}
	
	public static  Dictionary<int, CellectEntity> cellectDict = new Dictionary<int, CellectEntity> ();

	public override void parseXML (WWW www)
	{
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		
		doc.LoadXml (www.text);
		
		XmlNode root = doc.SelectSingleNode ("root");
		
		foreach (XmlNode node in root) {
			XmlElement ele = (XmlElement)node;
			
			CellectEntity entity = new CellectEntity ();
						
			// cellectId, cellectScore and cellectCount must parse as integers, or the exception
			// ends the loop early.
			entity.cellectId = System.Int32.Parse (ele.GetAttribute ("cellectId"));
			
			entity.cellectName = ele.GetAttribute ("cellectName");
			
			entity.cellectIcon = ele.GetAttribute ("cellectIcon");

			entity.cellectScore = System.Int32.Parse (ele.GetAttribute ("cellectScore"));
			
			entity.cellectCount = System.Int32.Parse (ele.GetAttribute ("cellectCount"));


			// A repeated cellectId makes Add throw.
			cellectDict.Add (entity.cellectId, entity);
						
		}
	}
	public static  CellectEntity GetCellectEntityById(int _Id)
	{
		if (cellectDict.ContainsKey (_Id)) {
			return cellectDict[_Id];
					}
		// An unknown id returns a new default CellectEntity, not null.
		return new CellectEntity ();
	}
}
