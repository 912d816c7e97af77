/*
 * Removes a heap once it falls behind the main camera: every 50th frame it checks whether its x
 * minus the camera's x is below TempValue's destoryDistance.
 */
using UnityEngine;

public class CornHeap : MonoBehaviour {
	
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
		return myTransform.position.x-cameraTransform.position.x<TempValue.GetInstance().destoryDistance;
	}
	
	
}
