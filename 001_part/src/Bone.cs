/*
 * Obstacle that stays kinematic until it comes within the start distance ahead of the camera, then
 * falls under gravity. Once it is more than 15 units left of the camera it is reset and handed to
 * ItemPool's Recover under its name. Awake takes the animation child from GetCommponent, and Start
 * sets the kinematic starting state, layer and tag. Update turns on falling every frame and polls
 * for recycling every 30 frames. Other code changes the collider and body through the public
 * setters.
 */
using UnityEngine;

public class Bone : MonoBehaviour
{
	public GameObject ChildAnim;
	private PolygonCollider2D pc2d;
	/// <summary>
	/// Bone是否已经下落,解决和多个BoneTread物体重叠到一起,只有其中一个物体下落后,下一物体仍然执行下落动作从而遮挡原始动画
	/// </summary>
	private bool isFall = false;
	private Transform myTransform;

	void Awake ()
	{
		Init ();
	}

	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		// Slot 0 of defaultGameObject is the animation child that SetChildAnimTrueOrfalse toggles
		// and ReturnToDefaultProperty hides.
		this.ChildAnim = temp.defaultGameObject [0];
		myTransform = transform;
	}

	// Use this for initialization
	void Start ()
	{
		isFall = false;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		gameObject.layer = LayerMask.NameToLayer("monster");
		gameObject.tag = "Bone";
		// pc2d is first assigned here, so the setters and ReturnToDefaultProperty rely on Start
		// having run.
		pc2d = gameObject.GetComponent<PolygonCollider2D> ();
	}
	void ReturnToDefaultProperty ()
	{
		pc2d.enabled = true;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		isFall = false;
		// The first child's polygon collider is disabled again so a reused bone starts without it.
		transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		ChildAnim.SetActive (false);
	}
	// Update is called once per frame
	void Update ()
	{
		if(IsMove()){
			if (isFall == false) {
				// Only the hit setter sets isFall, so after a hit this block stops overriding the
				// state that setter chose.
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = false;
				rigidbody2D.gravityScale = 8f;
			}
		}
				
		if (Time.frameCount % 30 == 0) {
			if (CheckIsDestroy ()) {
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
		// Distance ahead of the camera on x: a bone at 20 with the camera at 12 gives 8, which
		// counts as moving only if MonsterStartMove is above 8.
		return	myTransform.position.x - Camera.main.transform.position.x < TempValue.GetInstance
		                   ().MonsterStartMove ? true : false;
	}
	private bool CheckIsDestroy ()
	{
		return	myTransform.position.x - Camera.main.transform.position.x < -15f ? true : false;
	}
	/// <summary>
	/// 设置PolygonCollider2D.enable和Rigidbody2D.fixedAngle.
	/// </summary>
	public void SetColliderAndRigid2DAfterHitCarWheel (bool isPolygonCollider2DEnable, bool isFixedAngle, bool isKinematic)
	{
		pc2d.enabled = isPolygonCollider2DEnable;
		rigidbody2D.fixedAngle = isFixedAngle;
		rigidbody2D.isKinematic = isKinematic;
		isFall = true;
	}
	/// <summary>
	/// 设置动画物体激活或者反激活
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void SetChildAnimTrueOrfalse (bool isActive)
	{
		ChildAnim.SetActive (isActive);
	}

	public void SetPolygonColliderEnable(bool isEnable){
		pc2d.enabled = isEnable;
		rigidbody2D.fixedAngle = true;
		rigidbody2D.isKinematic = true;
	}
}
