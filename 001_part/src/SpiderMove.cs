/*
 * Walks a spider leftward in world space every 0.04 s after a 3 s delay, but only while the car is
 * moving and the game isn't waiting after a cliff. Past endPosition.x it wraps to startPosition.x,
 * up to 1 above the start height.
 */
using UnityEngine;

public class SpiderMove : MonoBehaviour
{

	private Transform myTransform;

	public float spiderSpeed = 3.5f;
	public Vector3 startPosition = new Vector3(15f, 1.4f, 16.57f);
	public Vector3 endPosition = new Vector3(-15f, 1.4f, 16.57f);

    void Awake()
    {
		myTransform = transform;
    }

    // Use this for initialization
    void Start()
    {
		InvokeRepeating("SetSpiderMove", 3f, 0.04f);
    }

	//控制蜘蛛开始移动的位置
	private void SetSpiderMove()
	{
		if (CarConfig.GetInstance().carCurrentVelocity == 0f || TempValue.GetInstance().isWaitingAfterCliff)
		{
			return;
		}
		//当车辆正在行驶时，蜘蛛才执行行驶的动作
		myTransform.Translate(-Vector2.right * Time.deltaTime * spiderSpeed, Space.World);
		if (myTransform.localPosition.x < endPosition.x)
		{
			myTransform.localPosition = new Vector3(startPosition.x, Random.Range(startPosition.y, startPosition.y + 1f), startPosition.z);
		}
			
	}

	
}
