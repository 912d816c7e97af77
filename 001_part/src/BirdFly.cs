/*
 * Moves a bird sprite back and forth across the scene on a timer. Every 0.04 s it takes a
 * horizontal step, and once it passes the far edge ResetStartPosition respawns it on a randomly
 * chosen side, at a random height, turned to face its new direction.
 */
using UnityEngine;

public class BirdFly : MonoBehaviour
{

	private Transform myTransform;

	public int birdFlySpeed = 6;
	public Vector3 RightPosition = new Vector3(22f, 1.8f, 25.84f);
	public Vector3 LeftPosition = new Vector3(-22f, 1.8f, 25.84f);

	public int CurrentDirection = 0;//0表示向左移动   1表示向右移动

	void Awake()
	{
		myTransform = transform;
	}

	// Use this for initialization
	void Start()
	{
		InvokeRepeating("SetBirdFly", 0f, 0.04f);
	}

	private void SetBirdFly()
	{
		//向左移

		if (CurrentDirection == 0)
		{
			myTransform.Translate(-Vector2.right * Time.deltaTime * birdFlySpeed);
			if (myTransform.localPosition.x < LeftPosition.x)
			{
				ResetStartPosition();
			}
		}
		else if (CurrentDirection == 1)
		{
			// This is the same local left step as above. ResetStartPosition turns the bird 180°
			// about y for this direction, so local left points toward +x and the bird moves right.
			myTransform.Translate(-Vector2.right * Time.deltaTime * birdFlySpeed);
			if (myTransform.localPosition.x > RightPosition.x)
			{
				ResetStartPosition();
			}
		}

	}

	//重置起始点坐标
	private void ResetStartPosition()
	{
		
		// Random.Range with ints excludes the upper bound, so this yields only 0 or 1.
		CurrentDirection = Random.Range(0, 2);
		if (CurrentDirection == 0)
		{
			// The z value is fixed at 4.5 rather than taken from RightPosition.z, and the height
			// falls between RightPosition.y and 1.4 above it.
			myTransform.localPosition = new Vector3(RightPosition.x, Random.Range(RightPosition.y, RightPosition.y + 1.4f), 4.5f);
			myTransform.localEulerAngles = new Vector3(0, 0, 0);
		}
		else if (CurrentDirection == 1)
		{
			myTransform.localPosition = new Vector3(LeftPosition.x, Random.Range(LeftPosition.y, LeftPosition.y + 1.4f), 4.5f);
			myTransform.localEulerAngles = new Vector3(0,180, 0);
		}
		
	}


}
