/*
 * Stone obstacle that is kinematic until it comes within the start distance ahead of the camera,
 * then falls under gravity. Once it is more than 15 units behind the camera it is reset, with its
 * layer restored, and handed to ItemPool's Recover. Awake takes the smoke child from
 * GetCommponent, and Start sets the transform cache, layer and kinematic state. Each frame Update
 * first reruns Start if the layer has changed, then applies falling, and polls for recycling every
 * 30 frames.
 */
using UnityEngine;

public class Stone : MonoBehaviour
{
	public GameObject StoneSmoke;
	private PolygonCollider2D pc2d;
	/// <summary>
	/// Stone是否已经下落,解决和多个BoneTread物体重叠到一起,只有其中一个物体下落后,下一物体仍然执行下落动作从而遮挡原始动画
	/// </summary>
	private bool isFall = false;
	private Transform myTransform;

	void Awake ()
	{
		Init ();
	}

	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		// Slot 0 of defaultGameObject is the smoke object that SetChildAnimTrueOrfalse toggles.
		this.StoneSmoke = temp.defaultGameObject [0];
	}

	// Use this for initialization
	void Start ()
	{
		isFall = false;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		// myTransform is cached in Start, so IsMove and ChechIsDestroy depend on Start having run.
		myTransform = transform;
		gameObject.layer = LayerMask.NameToLayer("monster");
		pc2d = gameObject.GetComponent<PolygonCollider2D> ();
		// In debug mode the script disables itself, which stops Update and recycling by this
		// script.
		if (RoadMngr.isDebug) {
			this.enabled = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// If other code moved the stone off the "monster" layer, rerunning Start restores the
		// layer and kinematic body and resets isFall to false.
		if (this.gameObject.layer != LayerMask.NameToLayer ("monster")) {
			this.Start ();
		}
		if(IsMove()){
			if (isFall == false) {
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = false;
				rigidbody2D.gravityScale = 8f;
			}
		}
				
		if (Time.frameCount % 30 == 0) {
			if (this.ChechIsDestroy ()) {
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
		return	myTransform.position.x- Camera.main.transform.position.x < TempValue.GetInstance
		                   ().MonsterStartMove ? true : false;
	}
	private bool ChechIsDestroy ()
	{
		return	myTransform.position.x - Camera.main.transform.position.x< -15f ? true : false;
	}
	void ReturnToDefaultProperty ()
	{
		// The layer is restored first so Update's layer check does not rerun Start on the reused
		// stone.
		gameObject.layer = LayerMask.NameToLayer ("monster");
		pc2d.enabled = true;
		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		isFall = false;
		transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		StoneSmoke.SetActive (false);
	}
	/// <summary>
	/// 设置PolygonCollider2D.enable,Rigidbody2D.fixedAngle和Rigidbody2D.isKinematic
	/// </summary>
	public void SetColliderAndRigid2DAfterHitCarWheel (bool isPolygonCollider2DEnable, bool isFixedAngle, bool isKinematic)
	{
		pc2d.enabled = isPolygonCollider2DEnable;
		rigidbody2D.fixedAngle = isFixedAngle;
		rigidbody2D.isKinematic = isKinematic;
		// isFall makes Update skip its switch to a dynamic body, keeping the values passed in.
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
		StoneSmoke.SetActive (isActive);
	}
}
