/*
 * Drifts a smoke object each frame along a direction taken from the object tagged
 * SmokeEndPosition. It destroys itself once the smoke reference lies more than 10 units left of
 * the camera in x.
 */
using UnityEngine;

public class Smoke : MonoBehaviour {
	
	public GameObject smoke;
	private GameObject smokeEndPosition;
	private Vector3 tempV3;
	private GameObject smoking;
	private float trackStep = 5f;
	void Awake()
	{
		// The offset is fixed per instance at Awake, so separate puffs take slightly different
		// directions.
		tempV3 = new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f));
	}
	
	public void Move()
	{
		
	}
	void Update () {
		
		{
			smokeEndPosition = GameObject.FindGameObjectWithTag("SmokeEndPosition");
			Vector3 V3 = smokeEndPosition.transform.localPosition +tempV3;
			// Normalizing gives a constant speed of trackStep, 5 units per second, whatever the
			// distance.
			V3 = V3.normalized*trackStep*Time.deltaTime;
			Vector3 V3P = transform.position;
			V3P += V3;
			transform.position=V3P;
		}
		
		
		if(smoke.transform.position.x-Camera.main.transform.position.x<-10)
		{
			Destroy(gameObject);
		}
		
	}
}
