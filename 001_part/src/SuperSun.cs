/*
 * Helper sprite that sits off screen until SetPosition places it and turns on its animators. The
 * MoveToTargetObj coroutine then keeps it 5 units ahead of a target on x, at height 3.5, with a
 * faster speed while the car flies. HideSelf ends that loop and starts MoveEnd, which pushes it
 * forward until it is 8 units past its last cruise x. ReturnPosition then parks it back at (-50,
 * -6, 10). Enemies and obstacles it touches spawn fly stars by tag.
 */
using UnityEngine;
using System.Collections;

public class SuperSun : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last SuperSun to wake is the one that instance points to.
	/// </summary>
	public static SuperSun instance;

	Transform myTransform;

	Vector3 targetPostion;

	/// <summary>
	/// The speed is rewritten on every pass of MoveToTargetObj, choosing 30 while flying and 13
	/// otherwise.
	/// </summary>
	float moveSpeed = 13;

	float distance = 5;
	//消失距离
	float disapperDis=8;
	//原点
	Vector3 originalPosition;

	/// <summary>
	/// The last x reached while cruising, which MoveEnd measures its exit distance from.
	/// </summary>
	float currentX;

    private Animator headAnimator;

    private Animator bodyAnimator;

	bool isLoop = false;

	void Awake(){
		instance = this;
		myTransform = transform;
		Init ();
	}

	private void Init(){
		GetCommponent gc = gameObject.GetComponent<GetCommponent> ();

        this.headAnimator = gc.defaultGameObject[0].GetComponent<Animator>();
        this.bodyAnimator = gc.defaultGameObject[1].GetComponent<Animator>();
	}

    void DisableAnimator()
    {
        this.headAnimator.enabled = false;
        this.bodyAnimator.enabled = false;
    }

    void EnableAnimator()
    {
        this.headAnimator.enabled = true;
        this.bodyAnimator.enabled = true;
    }

	// Use this for initialization
	void Start () {
        DisableAnimator();
		// The parked spot and the starting target are the same point, so ReturnPosition can
		// restore both.
		originalPosition = new Vector3 (-50, -6, 10);
		targetPostion = new Vector3 (-50, -6, 10);
		myTransform.position = originalPosition;
	}

	/// <summary>
	/// 突进的位置
	/// </summary>
	/// <param name="targetTransform"></param>
	public void SetPosition(Transform targetTransform){
        // SetPosition jumps straight to the target, and later cruise frames move from that point.
        EnableAnimator();
		myTransform.position = targetTransform.position;
		targetPostion = targetTransform.position;
    }

	public IEnumerator MoveToTargetObj(Transform targetTransform){
		isLoop = true;
		while (isLoop) {
			//巡航
			if (CarConfig.GetInstance ().isFlying) {
				moveSpeed = 30;
			} else {
				moveSpeed = 13;
			}

			// Exact float equality; once the target is reached, the position is simply rewritten
			// to the same value.
			if (myTransform.position.x != targetTransform.position.x + distance) {
				// At speed 13 and deltaTime 0.02 this moves 0.26 units per frame, never past the
				// target x.
				targetPostion.x = Mathf.MoveTowards (targetPostion.x, targetTransform.position.x + distance, moveSpeed * Time.deltaTime);
				targetPostion.y = 3.5f;
				targetPostion.z = 15;
				myTransform.position = targetPostion;
				currentX = targetPostion.x;
			}
			// Yields once per frame.
			yield return 0;
		}
	}

    /// <summary>
    /// 降落中途失败时候 消失路线
    /// </summary>
	public void HideSelf(){
		StopCoroutine ("MoveToTargetObj");
		// Setting isLoop to false ends MoveToTargetObj's loop on its next pass.
		isLoop = false;
		StartCoroutine ("MoveEnd");
	}

	void OnTriggerEnter2D(Collider2D coll) {
	    // Each tag maps to a different component, and that component must be on the object for the
	    // call to work.
	    if (coll.gameObject.tag == "DeathEnemy")
	    {
		    coll.gameObject.GetComponent<CommonEnemy>().SpawnFlyStar();
	    }
	    if (coll.gameObject.tag == "mouse")
	    {
		    coll.gameObject.GetComponent<CannotEatCornEnemy>().SpawnFlyStar();
	    }
	    if (coll.gameObject.tag == "CallBoss")
	    {
		    coll.gameObject.GetComponent<CallBossObstacle>().SpawnFlyStar();
	    }
	    if (coll.gameObject.tag == "DeathObstacle")
	    {
		    coll.gameObject.GetComponent<TouchDeathObstacle>().SpawnFlyStar();
	    }
	    if (coll.gameObject.tag == "ThornParent")
	    {
		    coll.gameObject.GetComponent<Thorn>().SpawnFlyStar();
	    }
	    if (coll.gameObject.tag == "Thorn")
	    {
		    // For Thorn, the component sits on the collider's parent.
		    coll.transform.parent.gameObject.GetComponent<Thorn>().SpawnFlyStar();
	    }
	}

	IEnumerator MoveEnd(){
		while (true) {
			// The aim point is always 10 units ahead of the current x, so the sprite moves at the
			// full moveSpeed every frame.
			targetPostion.x = Mathf.MoveTowards(targetPostion.x, myTransform.position.x + 10f, moveSpeed * Time.deltaTime);
			targetPostion.y = 3.5f;
			targetPostion.z = 15;
			myTransform.position = targetPostion;
			// For example, if cruising ended at x = 20, it returns once x reaches 28.
			if (targetPostion.x - currentX >= disapperDis){
				ReturnPosition ();
			}
			yield return 0;
		}
	}

	void ReturnPosition(){
        DisableAnimator();
		// The target is reset to match originalPosition, so a later MoveEnd does not start from
		// the old spot.
		targetPostion = new Vector3 (-50, -6, 10);
		myTransform.position = originalPosition;
		// Stops MoveEnd by name, which works because HideSelf started it by name.
		StopCoroutine("MoveEnd");
	}
}
