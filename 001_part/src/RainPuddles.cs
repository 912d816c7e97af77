/*
 * Puddle obstacle that stays kinematic until it is within the start distance ahead of the camera,
 * then falls under gravity. Once it is more than 15 units behind the camera it is reset and handed
 * to ItemPool's Recover. Awake takes the animation child from GetCommponent, and Start sets the
 * kinematic state and layer. Update turns on falling every frame and polls for recycling every 30
 * frames, while outside callers change the collider, the body and the animation child through the
 * public setters.
 */
using UnityEngine;

public class RainPuddles : MonoBehaviour
{

	public GameObject childAnim;
	private PolygonCollider2D pc2d;
	/// <summary>
	/// RainPuddles是否已经下落,解决和多个BoneTread物体重叠到一起,只有其中一个物体下落后,下一物体仍然执行下落动作从而遮挡原始动画
	/// </summary>
	private bool isFall = false;
	private Transform myTransform;
	void Awake ()
	{
		Init ();
	}

	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		// Slot 0 of defaultGameObject is the animation child that is shown through
		// SetChildAnimTrueOrfalse and hidden on recycle.
		this.childAnim = temp.defaultGameObject [0];
		myTransform = transform;

	}
	// Use this for initialization
	void Start ()
	{
		isFall = false;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		gameObject.layer = LayerMask.NameToLayer("monster");
		pc2d = gameObject.GetComponent<PolygonCollider2D> ();
		// In debug mode the component disables itself, so Update never runs: the puddle stays
		// kinematic and this script does not recycle it.
		if (RoadMngr.isDebug) {
			this.enabled = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(IsMove()){
			if (isFall == false) {
				// Skipped once the hit setter has set isFall, so the body state chosen by that
				// setter is kept.
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = false;
				rigidbody2D.gravityScale = 8f;
			}
		}
				
		if (Time.frameCount % 30 == 0) {
			if (this.CheckIsDestroy ()) {
				ReturnToDefaultProperty ();
//				去除销毁物体,改用回收物体方法,减少开销
				ItemPool.GetInstance ().Recover (gameObject.name, this.gameObject);
			}
		}
	}
	/// <summary>
	/// 判断开始移动和销毁
	/// </summary>
	private bool IsMove ()
	{
		// True when the gap on x between the puddle and the camera drops below MonsterStartMove; a
		// gap of 8 qualifies when that value is 10.
		return	myTransform.position.x - Camera.main.transform.position.x < TempValue.GetInstance
		                   ().MonsterStartMove ? true : false;
	}
	private bool CheckIsDestroy ()
	{
		return	myTransform.position.x - Camera.main.transform.position.x < -15f ? true : false;
	}
	void ReturnToDefaultProperty ()
	{
		pc2d.enabled = true;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		isFall = false;
		// Disables the first child's collider and hides the animation so the next use starts
		// clean.
		transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		childAnim.SetActive (false);
	}
	/// <summary>
	/// 设置PolygonCollider2D.enable和Rigidbody2D.fixedAngle以及Rigidbody2D.isKinematic.
	/// </summary>
	public void SetColliderAndRigid2DAfterHitCarWheel (bool isPolygonCollider2DEnable, bool isFixedAngle, bool isKinematic)
	{
		pc2d.enabled = isPolygonCollider2DEnable;
		rigidbody2D.fixedAngle = isFixedAngle;
		rigidbody2D.isKinematic = isKinematic;
		isFall = true;
	}

	public void SetPolygonColliderEnable(bool isEnable){
		pc2d.enabled = isEnable;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.isKinematic = true;
	}
	/// <summary>
	/// 设置动画物体激活或者非激活
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void SetChildAnimTrueOrfalse (bool isActive)
	{
		childAnim.SetActive (isActive);
	}
}
