/*
 * Obstacle that waits kinematic until it comes within the camera's start distance, then falls
 * under gravity and drifts left at a fixed speed. It is pooled again once it is more than 15 units
 * behind the camera. Update checks the start condition every 10 frames and recycling every 30
 * frames. FixedUpdate writes speedX into the horizontal velocity only. A trigger from an object
 * tagged "WheelChess" sets the Animator's "Hit" flag, and ReturnToDefaultProperty clears it.
 */
using UnityEngine;

public class NightGrass : MonoBehaviour
{
	public Animator animator;
	private float speedX;
	private Vector2 movement;
	private CircleCollider2D cc2d;
	/// <summary>
	/// NightGrass是否已经下落,解决和多个BoneTread物体重叠到一起,只有其中一个物体下落后,下一物体仍然执行下落动作从而遮挡原始动画
	/// </summary>
	private bool isFall = false;
	private Transform myTransform;

	// Use this for initialization
	void Start ()
	{
		isFall = false;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		myTransform = this.transform;
		this.gameObject.layer = LayerMask.NameToLayer("monster");
		cc2d = gameObject.GetComponent<CircleCollider2D> ();
		// speedX stays 0 until IsMove first succeeds, so before then FixedUpdate holds horizontal
		// velocity at zero.
		speedX = 0f;
		animator = this.gameObject.GetComponent<Animator> ();
	}

	void Update ()
	{
		if (Time.frameCount % 10 == 0) {
			if (this.IsMove ()) {
				// A fixed leftward speed that FixedUpdate applies at each physics step.
				speedX = -0.382f;
				if (isFall == false) {
					rigidbody2D.fixedAngle = true;
					rigidbody2D.isKinematic = false;
					rigidbody2D.gravityScale = 8f;
				}
			}
		}
				
		if (Time.frameCount % 30 == 0) {
			if (this.ChechIsDestroy ()) {
				ReturnToDefaultProperty ();
				ItemPool.GetInstance ().Recover (gameObject.name, this.gameObject);

			}
		}
	}
	private bool IsMove ()
	{
		return	myTransform.position.x - Camera.main.transform.position.x < TempValue.GetInstance
		                   ().MonsterStartMove ? true : false;
	}
	private bool ChechIsDestroy ()
	{
		return	myTransform.position.x - Camera.main.transform.position.x < -15f ? true : false;
	}
	void ReturnToDefaultProperty ()
	{
		cc2d.enabled = true;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.isKinematic = true;
		cc2d.enabled = true;
		isFall = false;
		// Turns off the first child's circle collider and clears "Hit" so a reused object starts
		// unhit.
		transform.GetChild (0).GetComponent<CircleCollider2D> ().enabled = false;
		animator.SetBool ("Hit", false);
	}

	void FixedUpdate ()
	{
		// The current velocity is copied so the vertical part from gravity is kept and only x is
		// replaced.
		movement = rigidbody2D.velocity;
		movement.x = speedX;
		rigidbody2D.velocity = movement;
	}
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "WheelChess") {
			animator.SetBool ("Hit", true);
		} 
		
	}
	/// <summary>
	/// 被机车碰撞时,改变其属性,让其下落
	/// </summary>
	public void SetColliderAndRigid2DAfterHitCarWheel (bool isCircleCollider2DEnable, bool isKinematic)
	{
		cc2d.enabled = isCircleCollider2DEnable;
		rigidbody2D.isKinematic = isKinematic;
		// Marking the object as fallen stops Update's check every 10 frames from making the body
		// dynamic again.
		isFall = true;
	}

	public void SetPolygonColliderEnable(bool isEnable){
		cc2d.enabled = isEnable;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.isKinematic = true;
	}

}
