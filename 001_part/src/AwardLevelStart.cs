/*
 * Marker placed before a bonus stage: when an object tagged AwardLevelTrigger enters it, the
 * player's CarControlor is allowed to hit obstacles and enemies, and every 15 frames it returns
 * itself to ItemPool once it lies more than 7 units left of the main camera.
 */
using UnityEngine;

public class AwardLevelStart : MonoBehaviour {
	/// <summary>
	/// 这个对象是在奖励关卡之前生成的，作用是：
	/// 当车通过这个对象时，使车可以撞死血量怪物
	/// </summary>
	private CarControlor carControl;

	void Start (){
		carControl = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
	}
	void Update () {
		if (carControl == null) { 
			carControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarControlor> ();
		}
		if (Time.frameCount % 15 == 0) 
		{
			if (CheckIsDestroy())
			{
				ItemPool.GetInstance().Recover(this.name, gameObject);
			}
		}
	}

	private bool CheckIsDestroy()
	{
		// Example: the object at x=3 with the camera at x=11 gives -8, which is below -7, so it is
		// recycled.
		return transform.position.x - Camera.main.transform.position.x < -7f;
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject temp_gameObject = coll.gameObject;
		
		if (temp_gameObject.CompareTag("AwardLevelTrigger")) 
		{
			if(carControl == null)
			{
				carControl = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
				GLogger.LogError("**************************************引用为空*******************************************************");
			}
			carControl.CanHitObstacleAndEnemy(true);
		}
	}
}
