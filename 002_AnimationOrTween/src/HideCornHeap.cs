/*
 * Keeps a heap's children hidden until a collider tagged CarLight enters its trigger, then shows
 * them all. Every 50th frame it destroys itself once the camera is more than 8 units past it in x,
 * e.g. camera at 20 and heap at 11.
 */
using UnityEngine;

public class HideCornHeap : MonoBehaviour {
	
	int i;
	private Transform myTransform;
	private Transform cameraTransform;
	void Start () {
		myTransform = gameObject.transform;
		cameraTransform = Camera.main.transform;
		
	}
	
	void Update () {
		if(Time.frameCount%50==0)
		{
			if(CheckIsDestroy())
			{
				Destroy(gameObject);
			}
		}
		
	}
	private bool CheckIsDestroy()
	{
		return cameraTransform.position.x-myTransform.position.x>8;
	}
	void OnTriggerEnter2D( Collider2D coll)//进入
	{
		if(coll.gameObject.tag=="CarLight")
		{
			for(i = 0;i<transform.childCount;i++)
			{
				transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
}
