/*
 * When an AwardLevelTrigger enters, it resets the land config and allows land loading again.
 */
using UnityEngine;

public class SetScene : MonoBehaviour 
{	

	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject go = coll.gameObject;
		if(go.CompareTag("AwardLevelTrigger"))
		{
			GameController.instance.ResetLandConfig();
			// Clears the flag that StopLoadSceneLand sets.
			CarConfig.GetInstance().isStopLoadLand = false;
		}
	}
}
