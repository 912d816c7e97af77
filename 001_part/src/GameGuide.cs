/*
 * On each 2D trigger entry, compares the other collider's tag against five tags and calls
 * ShowGuideTips on the matching component.
 */
using UnityEngine;

public class GameGuide : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject _enemy = coll.gameObject;
		if(_enemy.CompareTag("DeathEnemy"))
		{
			CommonEnemy _tips = _enemy.GetComponent<CommonEnemy>();
            _tips.ShowGuideTips();
		}

		if(_enemy.CompareTag("DeathObstacle"))
		{
			TouchDeathObstacle _tips = _enemy.GetComponent<TouchDeathObstacle>();
			_tips.ShowGuideTips();
		}
		
		if(_enemy.CompareTag("Thorn"))
		{
			// Thorn-tagged colliders take the Thorn component from their parent transform, while
			// the other four tags read it from the collider's own object.
			Thorn _tips = _enemy.transform.parent.GetComponent<Thorn>();
            _tips.ShowGuideTips();
		}

		if(_enemy.CompareTag("mouse"))
		{
			CannotEatCornEnemy _tips = _enemy.GetComponent<CannotEatCornEnemy>();
			_tips.ShowGuideTips();
		}
		
		if(_enemy.CompareTag("Prop"))
		{
			AwardPropInGame _tips = _enemy.GetComponent<AwardPropInGame>();
			_tips.ShowGuideTips();
		}
	}
}
