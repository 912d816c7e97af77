/*
 * Loads client constants from an XML config into two static maps keyed by codeId, one of float
 * values and one of descriptions. BaseParseXML's coroutine downloads the file and calls parseXML
 * before lookups can succeed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class ClientConstantConfigParseXML : BaseParseXML
{
		public ClientConstantConfigParseXML ()
		{
				configName = "clientConstantConfig.xml";
		}

		public static  Dictionary<string, float> clientConfig = new Dictionary<string, float> ();
		public static  Dictionary<string, string> clientConfigDescribe = new Dictionary<string, string> ();

		public override void parseXML (WWW www)
		{
				XmlDocument doc = new XmlDocument ();
				doc.XmlResolver = null;

				doc.LoadXml (www.text);

				XmlNode root = doc.SelectSingleNode ("root");

				foreach (XmlNode node in root) {
						XmlElement ele = (XmlElement)node;
			
						ClientEntity entity = new ClientEntity ();
			
						entity.codeId = ele.GetAttribute ("codeId");
			
						// float.Parse uses the invariant culture, so "0.5" parses the same
						// on every device.
						entity.value = float.Parse(ele.GetAttribute ("value"), CultureInfo.InvariantCulture);
			
						entity.desc = ele.GetAttribute ("desc");
			
						// A repeated codeId throws on this first Add, so the row reaches neither
						// map.
						clientConfig.Add (entity.codeId, entity.value);
						clientConfigDescribe.Add (entity.codeId, entity.desc);
					
				}
		}
		public static  float GetValueById (string _id)
		{
				if (clientConfig.ContainsKey (_id)) {
						return clientConfig [_id];
				}
				// An unknown id returns 0, which looks the same as a configured value of 0.
				return 0;
		}
		public static  string GetDescribeById (string _id)
		{
				if (clientConfigDescribe.ContainsKey (_id)) {
						return clientConfigDescribe [_id];
				}
				// An unknown id returns the text Oops!.
				return "Oops!";
		}
}
