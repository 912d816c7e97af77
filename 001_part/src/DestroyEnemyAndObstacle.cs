/*
 * Trigger handler that kills enemies and thorns touching this collider.
 */
using UnityEngine;


public class DestroyEnemyAndObstacle : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("DeathEnemy"))
		{
			CommonEnemy commonEnemy = coll.gameObject.GetComponent<CommonEnemy>();
		    // An enemy whose enemyId is 70003 survives contact.
		    if (commonEnemy.enemyId != 70003)
		    {
		        commonEnemy.PressDeathDestroySelf();
		    }
		}

		if (coll.gameObject.CompareTag("Thorn"))
		{
			// The thorn's collider sits on a child, so the Thorn component is read from the
			// parent.
			Thorn t = coll.transform.parent.gameObject.GetComponent<Thorn>();
			t.ShowHitScore();
			t.DestroySelf();
		}
	}
}
