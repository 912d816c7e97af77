/*
 * A pet that trails a target transform. Init picks up two effect objects and a particle object by
 * index and hides the particles. MoveToTarget then runs forever as a coroutine and eases the pet
 * each frame toward an offset from the target. It runs faster sideways while CarConfig reports
 * flying, and ChangeEffect pulses the two effects only during flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pet : MonoBehaviour {

	public Transform myTransform;
	public SpriteRenderer spriteRenderer;
	GameObject Effect11;
	GameObject Effect12;
	GameObject particleSystem;
	Animator animator;
	Vector3 targetPostion;
	
	//速度
	int moveSpeedX = 10;
	int moveSpeedY = 10;
	float scaleTime = 0.3f;
	float scale = 1.1f;
	float normal = 1;
	
	void Awake()
	{
		Init ();
	}
	
	#region 实例化组件
	private void Init()
	{
		GetCommponent GetUIObject = this.GetComponent<GetCommponent>();
		
		Effect11 = GetUIObject.defaultGameObject[0];
		Effect12 = GetUIObject.defaultGameObject[1];
		particleSystem = GetUIObject.defaultGameObject[2];
		
		// Starts is called from Awake, so the transform cache and effect state are ready before
		// any coroutine starts.
		Starts ();
	}
	#endregion

	private void Starts()
	{
		particleSystem.SetActive (false);
		myTransform = transform;
		ChangeEffect ();
	}
	
	
	/// <summary>
	/// 接近目标
	/// </summary>
	/// <returns>The to target.</returns>
	/// <param name="carTransform">Car transform.</param>
	public IEnumerator MoveToTarget(Transform carTransform)
	{
	
		// Motion is tracked in targetPostion, starting from the current position, and the result
		// is written back to the transform each frame.
		targetPostion = myTransform.position;
		while (true) {
			//是否使用飞行道具
			ChangeEffect ();
			if (CarConfig.GetInstance().isFlying)
			{
				moveSpeedX = 50;
				moveSpeedY = 5;
			}else
			{
				moveSpeedX = 12;
				moveSpeedY = 5;
			}
		
			//每一帧靠近目标
			targetPostion.x = Mathf.MoveTowards (targetPostion.x, carTransform.position.x - 1.7f , moveSpeedX * Time.deltaTime);
			targetPostion.y = Mathf.MoveTowards (targetPostion.y, carTransform.position.y + 1.3f , moveSpeedY * Time.deltaTime);
			targetPostion.z = 15;
			myTransform.position = targetPostion ;
		
			// The coroutine yields once per frame and has no exit, so it stops only when the pet
			// object or its coroutines stop.
			yield return 0;	
		}
	}
	
	
	private void ChangeEffect()
	{
	
		if (CarConfig.GetInstance().isFlying) {
			Effect11.SetActive(true);
			Effect12.SetActive(true);
		
			// Scale grows by 0.3 per second and snaps back to 1 once it reaches 1.1, so one pulse
			// takes about 0.33 seconds.
			Vector3 v = Effect11.transform.localScale;
			v.x += scaleTime * Time.deltaTime;
			if(v.x >= scale)
			{
				v.x = normal;
			}
			v.y += scaleTime * Time.deltaTime;
			if(v.y >= scale)
			{
				v.y = normal;
			}
			Effect11.transform.localScale = v;
		
		
			Vector3 v2 = Effect12.transform.localScale;
			v2.x += scaleTime * Time.deltaTime;
			if(v2.x >= scale)
			{
				v2.x = normal;
			}
			v2.y += scaleTime * Time.deltaTime;
			if(v2.y >= scale)
			{
				v2.y = normal;
			}
			Effect12.transform.localScale = v2;
		
		}else{
			Effect11.SetActive(false);
			Effect12.SetActive(false);
		}
	}
	
	private float GetScale(float normal,float scale)
	{
		return Mathf.MoveTowards(normal, scale, scaleTime * Time.deltaTime);
	}
}
