/*
 * Moves a pooled monster that stays kinematic until it comes within TempValue's MonsterStartMove
 * of the camera on x. After that it falls under gravity while its x velocity is held at a
 * configured leftward speed. Every 30th frame it hands itself back to ItemPool once 20 units
 * behind or below the camera, or destroys itself when more than 40 below. Trigger tags and
 * PlayAnimWhenHitByCar pick an animator state through handleStatus.
 */
using UnityEngine;

public class MiddleMonster : MonoBehaviour {

	Vector2 movement = new Vector2();
	public GameObject monster;
	
	
	int flowerState;//3：被车撞击 5:被老板撞击 6:被踩到
	Animator animator;//动画
	
	
	public float speedX = 0;
	public float initCarHitFlowerTime;
	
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


	// Use this for initialization
	void Start () {

		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;

		myTransform = transform;
		gameObject.layer = LayerMask.NameToLayer ("monster");


		rigid2D = gameObject.GetComponent<Rigidbody2D> ();
		// Negated so that FixedUpdate drives the monster toward negative x.
		speedX = -ClientConstantConfigParseXML.GetValueById ("initFlowerVelocity");   
		initCarHitFlowerTime = ClientConstantConfigParseXML.GetValueById ("initCarHitFlowerTime");
		animator = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () {

		// Distance checks run one frame in 30, which is twice a second at 60 fps.
		if(Time.frameCount % 30 != 0){
			return;
		}

		// Far below the camera the object is destroyed instead of pooled. This is checked first so
		// that it is never recovered in the same frame.
		if( myTransform.position.y - Camera.main.transform.position.y < -40f ){
			GameObject.Destroy(gameObject);
			return;
		}

		if(CheckXIsDestroy()){
			ReturnToDefaultProperty();
		}
		if (CheckYIsDestroy ()) {
			ReturnToDefaultProperty();		
		}
	}

	bool CheckXIsDestroy(){
		return myTransform.position.x - Camera.main.transform.position.x < -20f ;
	}

	bool CheckYIsDestroy(){
		return myTransform.position.y - Camera.main.transform.position.y < -20f;
	}

	/// <summary>
	/// Restores the kinematic body and the layer, and resets scale from the pool's Sunflower value,
	/// because a SunBoss hit sets it to 1.4. The object is then recovered into ItemPool under its
	/// own name.
	/// </summary>
	void ReturnToDefaultProperty(){

		rigidbody2D.fixedAngle = false;
		rigidbody2D.isKinematic = true;
		gameObject.layer = LayerMask.NameToLayer("monster");

		float scale = ItemPool.GetInstance().GetScale("Sunflower");
		transform.localScale = new Vector3(scale ,scale,1);

		ItemPool.GetInstance().Recover(gameObject.name, gameObject);
	}

	void FixedUpdate(){
		if (IsMove ()) {
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = false;
				rigidbody2D.gravityScale = 4f;

				// Keeps the vertical velocity produced by gravity and overwrites only x on each
				// physics step.
				movement = rigidbody2D.velocity;
				movement.x = speedX ;
				rigidbody2D.velocity = movement;
		}
	}

	bool IsMove()
    {
		return myTransform.position.x - Camera.main.transform.position.x < TempValue.GetInstance ().MonsterStartMove;
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.CompareTag("ChessCollider")){
			flowerState = 6;
			handleStatus(flowerState);
		}
		if(coll.gameObject.CompareTag("SunBoss")){
			flowerState = 5;
			transform.localScale = new Vector3(1.4f ,1.4f,1);
			handleStatus(flowerState);
		}
		if(coll.gameObject.CompareTag("GroundPig")){
			flowerState = 5;
			handleStatus(flowerState);
		}
        if (coll.gameObject.CompareTag("NightFrost")){
            flowerState = 5;
            handleStatus(flowerState);
        }
	}

	/// <summary>
	/// 根据状态设置动画
	/// </summary>
	/// <param name="status">Status.</param>
	public void handleStatus(int status)
    {
		switch(status)
		{
			case 3:
				animator.SetBool("Hit",true);
				DestoryStatus(4);
				break;
			case 5:
				animator.SetBool("HitBoss",true);
				// State 5 moves the object to the MonsterDead layer and makes the body dynamic.
				gameObject.layer = LayerMask.NameToLayer("MonsterDead");
				rigid2D.isKinematic = false;
				break;
			case 6:
			animator.SetBool("Press",true);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 销毁
	/// </summary>
	void DestoryStatus(int status){
		if(status == 4){
			Invoke("DestoryFlower",0.53f);
		}
	}

	void DestoryFlower(){
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// 被汽车撞击
	/// </summary>
	public void PlayAnimWhenHitByCar ()
    {
		// speedX turns positive, so while IsMove holds, FixedUpdate keeps pushing the monster
		// toward +x at 4.5 as gravity pulls down the 4.5 upward kick. The Hit state then destroys
		// it after 0.53 s.
		rigid2D.fixedAngle = false;
		speedX = 4.5f;
		rigid2D.velocity = Vector2.up * 4.5f;
		handleStatus (3);
	}

}
