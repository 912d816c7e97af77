/*
 * Logs an error whenever a collision begins with an object tagged Bullet.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	public void Start ()
	{

	}


	void OnCollisionEnter(Collision coll)
	{

		GameObject collisionObject = coll.gameObject;
		if (collisionObject.tag == "Bullet") 
		{
			GLogger.LogError("?>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
		}
	}
}
