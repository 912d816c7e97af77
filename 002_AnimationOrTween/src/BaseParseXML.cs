/*
 * Base for config loaders: a subclass sets configName and overrides parseXML, then a caller runs
 * DownAndParseXml as a coroutine and polls isFinish to learn that the parsed data is ready.
 */
using UnityEngine;
using System.Collections;
public class BaseParseXML
{
		public bool isFinish = false;

		protected string configName = string.Empty;

		public BaseParseXML ()
		{
		}

		public virtual void	parseXML (WWW www)
		{
				//Do nothing
		}

		public IEnumerator DownAndParseXml ()
		{

				// With no configName the coroutine ends at once and isFinish stays false.
				if (configName != string.Empty) {
						string loadUrl = null;
						if (ResourcesUpdate.GetInstance ().isServer) {
								loadUrl = GameUtils.GetDocumentsPath () + "/Config/" + configName;
						} else {
								loadUrl = GameUtils.GetDocumentsPath () + "/Config/" + configName;
						}

						WWW www = new WWW (loadUrl);
						yield return www;

						if (www.isDone) {
								parseXML (www);
								isFinish = true;
						}
				}
		}
}
