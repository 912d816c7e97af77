/*
 * Moves a pooled monster that stays kinematic until it comes within MonsterStartMove of the camera
 * on x. It then becomes dynamic with gravity scale 8 and its x velocity held at the negated
 * initMouseVelocity. Every 30th frame it returns itself to ItemPool once 20 units behind or below
 * the camera. Animator flags and destruction are left to outside callers through the public
 * methods.
 */
using UnityEngine;

public class SmallMonster : MonoBehaviour {

	Vector3 movement;
	public GameObject monster;
	[HideInInspector] public Animator animator;//动画
	float speedX = 0;
	float setVelocity ;

	public float initCarHitMouseTime ;

	Rigidbody2D rigid2D ;

	Transform myTransform;

	private void Awake(){
		Init ();
	}

	/// <summary>
	/// 初始化节点
	/// </summary>
	void Init(){
		GetCommponent com = GetComponent<GetCommponent> ();
		monster = com.defaultGameObject [0];
	}

	void Start () {

		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;

		myTransform = transform;
		rigid2D =gameObject.GetComponent<Rigidbody2D> ();
		animator = gameObject.GetComponent<Animator>();
		setVelocity = ClientConstantConfigParseXML.GetValueById ("initMouseVelocity");
		initCarHitMouseTime = ClientConstantConfigParseXML.GetValueById ("initCarHitMouseTime");
		gameObject.layer = LayerMask.NameToLayer ("Mouse");

	}

	void Update () {
		// Checks run one frame in 30, which is twice a second at 60 fps.
		if(Time.frameCount % 30 != 0){
			return;
		}
		if (CheckIsDestroy()) {
            ReturnToDefaultProperty();
		}
		if (CheckYIsDestroy ()) {
			ReturnToDefaultProperty();		
		}
	}

	/// <summary>
	/// 检查x轴是否出屏销毁
	/// </summary>
	/// <returns><c>true</c>, if is destroy was checked, <c>false</c> otherwise.</returns>
	bool CheckIsDestroy(){
		return myTransform.position.x - Camera.main.transform.position.x < -20f ;
	}

	bool CheckYIsDestroy(){
		return myTransform.position.y - Camera.main.transform.position.y < -20f;
	}

	void ReturnToDefaultProperty(){

		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		gameObject.layer = LayerMask.NameToLayer("Mouse");
		// The body and layer are restored before the pool takes the object back. There is no scale
		// reset and no far-below destroy, unlike MiddleMonster.
		ItemPool.GetInstance().Recover(gameObject.name, gameObject);
	}

	void FixedUpdate(){
		
		if (IsMove ()) {

				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = false;
				rigidbody2D.gravityScale = 8f;

				movement = rigidbody2D.velocity;
				// Only x is overwritten on each physics step, so the fall speed from gravity is
				// kept.
				movement.x = -setVelocity ;
				rigidbody2D.velocity = movement;


		}
	}

	bool IsMove(){

		return myTransform.position.x - Camera.main.transform.position.x < TempValue.GetInstance ().MonsterStartMove;
	}

	public void Hit(bool hit){
		animator.SetBool("Hit",hit);
	}
	
	public void Stay(bool stay){
		animator.SetBool("Stay",stay);
	}

	public void Drop(bool drop){
		animator.SetBool("Drop",drop);
	}
	
	public void DestroySelf(){
		GameObject.Destroy(gameObject);
	}
}
