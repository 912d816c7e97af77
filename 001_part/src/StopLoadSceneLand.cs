/*
 * When an AwardLevelTrigger enters, it sets the flag that stops land loading.
 */
using UnityEngine;

public class StopLoadSceneLand : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject go = coll.gameObject;
		if(go.CompareTag("AwardLevelTrigger"))
		{
			CarConfig.GetInstance().isStopLoadLand = true;
		}
	}
}
