/*
 * Flies a dragonfly leftward in world space every 0.03 s after a 3 s delay. Past endPosition.x it
 * reappears at startPosition.x, between 0.2 below and 2 above the start height, tilted 40–59°.
 */
using UnityEngine;

public class DragonFly : MonoBehaviour
{

	private Transform myTransform;

	public float birdFlySpeed = 3.5f;
	public Vector3 startPosition = new Vector3(22f, 1.51f, 17.57f);
	public Vector3 endPosition = new Vector3(-22f, 1.51f, 17.57f);

	void Awake()
	{
		myTransform = transform;
	}

	// Use this for initialization
	void Start()
	{
		InvokeRepeating("SetBirdFly", 3f, 0.03f);
	}

	private void SetBirdFly()
	{
		myTransform.Translate(-Vector2.right * Time.deltaTime * birdFlySpeed, Space.World);
		if (myTransform.localPosition.x < endPosition.x)
		{
				myTransform.localPosition = new Vector3(startPosition.x, Random.Range(startPosition.y - 0.2f, startPosition.y + 2f), startPosition.z);
				myTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0, Random.Range(40, 60)));
		}
		
	}


}
