/*
 * CarWheelB and CarWheelF are near-identical wheel components that cast rays from the centre of
 * their CircleCollider2D against the Land layer every frame. A downward ray sets the public
 * grounded flag, which is also forced true while CarConfig.isClickJump is set. A diagonal ray
 * toward the upper right moves the wheel to layer 31 when it hits Land and to layer 13 otherwise.
 * In an award level the wheel stays on layer 13 and skips the diagonal check. SetSuspensionDis
 * must be called to give the rays their suspension length, and the wheel colliders can be switched
 * off and on from outside.
 */
using UnityEngine;

//轮子碰撞系统
public class CarWheelB : MonoBehaviour {
	
	private CircleCollider2D wheelColider;
	
	private float suspensionDis;
	
	public bool isWheelBGrounded=false;
	
	private RaycastHit2D hits;
    private RaycastHit2D hitUp;
	
	private Vector3 centerPoint;
	private Vector2 tempVec;
	private int layerMask;

    private SpriteRenderer wheelBSpriter;

	void Start () {

        wheelColider = gameObject.GetComponent<CircleCollider2D>();

        // Only CarWheelB forces its collider to be solid rather than a trigger in Start.
        wheelColider.isTrigger = false;

		layerMask=1<<LayerMask.NameToLayer("Land");

        // Each wheel needs a child named Tire02 with a SpriteRenderer, and that sprite is snapped
        // to the wheel's origin.
        wheelBSpriter = transform.FindChild("Tire02").GetComponent<SpriteRenderer>();
        wheelBSpriter.transform.localPosition = Vector3.zero;
    }
	
	//wheel悬挂距离
	public void SetSuspensionDis(float dis)
	{
		// The distance is stored negated. A call with -0.3 stores 0.3, so for a radius of 0.5 the
		// down ray reaches 0.3 + 0.25 + 0.4 = 0.95. Until this is called, the value is 0.
		suspensionDis=dis*-1;
	}
	
	void Update () {
        // TransformPoint converts the collider's local center into world space, so the rays start
        // at the wheel's real centre even when it is moved or rotated.
        centerPoint = wheelColider.transform.TransformPoint(wheelColider.center);
		
        tempVec = new Vector2(centerPoint.x, centerPoint.y);

        IsDownGround();

        if(CarConfig.GetInstance().awardLevel)
        {
            gameObject.layer = 13;
        }
        else
        {
            IsUpGround();
        }

	}

    //关闭wheelf碰撞圈
	public void CloseCircleCollider2D()
	{
		wheelColider.enabled=false;
	}

    //开启wheelf碰撞圈
    public void OpenCircleCollider2D()
    {
        wheelColider.enabled = true;
    }

	//检测wheel向下碰撞情况
	void IsDownGround()
	{
        hits = Physics2D.Raycast(tempVec, -Vector2.up, suspensionDis + wheelColider.radius * 0.5f + 0.4f, layerMask);

        // isClickJump, which ChessCollider sets when the car bounces off a scored obstacle or
        // enemy, counts as grounded even when no Land lies below.
        if(hits.collider!=null || CarConfig.GetInstance().isClickJump)
		{
			isWheelBGrounded=true;
		}
		else
		{
			isWheelBGrounded=false;
		}
	}

    //检测wheel向上碰撞情况
    void IsUpGround()
    {
        // The diagonal length multiplies the suspension by half the radius, then adds half the
        // radius and 0.5. With suspension 0.3 and radius 0.5, that is 0.075 + 0.25 + 0.5 = 0.825.
        hitUp = Physics2D.Raycast(tempVec,new Vector2(1,1), suspensionDis * wheelColider.radius * 0.5f + wheelColider.radius * 0.5f + 0.5f, layerMask);

        if (hitUp.collider != null)
        {
            // Debug.DrawRay draws the direction vector (1, 1) in the scene view, not the full cast
            // length.
            Debug.DrawRay(tempVec, new Vector3(1, 1,0), Color.green);
            gameObject.layer = 31;
        }
        else
        {
            gameObject.layer = 13;
        }
    }

    //FixedAngleWheel
    public void FixedAngleWheel(bool isActive)
    {
        // Setting fixedAngle to true stops the physics engine from rotating the wheel's body.
        gameObject.rigidbody2D.fixedAngle = isActive;
    }
	
}

//轮子碰撞系统
public class CarWheelF : MonoBehaviour {
	
	private CircleCollider2D wheelColider;
	
	private float suspensionDis;
	
	public bool isWheelFGrounded=false;
	
	private RaycastHit2D hits;
    private RaycastHit2D hitUp;
	
	private Vector3 centerPoint;
	private Vector2 tempVec;
	private int layerMask;

    private SpriteRenderer wheelFSpriter;
	
	void Start () {

        // Unlike CarWheelB, this Start leaves the collider's isTrigger setting as it was
        // configured.
        wheelColider = gameObject.GetComponent<CircleCollider2D>();
        layerMask = 1 << LayerMask.NameToLayer("Land");

        wheelFSpriter = transform.FindChild("Tire02").GetComponent<SpriteRenderer>();
        wheelFSpriter.transform.localPosition = Vector3.zero;
    }
	
	//wheel悬挂距离
	public void SetSuspensionDis(float dis)
	{
		suspensionDis=dis*-1;
	}
	
	void Update () {
        centerPoint = wheelColider.transform.TransformPoint(wheelColider.center);
		
        tempVec = new Vector2(centerPoint.x, centerPoint.y);

        IsDownGround();

        // An award level pins this wheel to layer 13 on every frame and skips the diagonal check,
        // as in CarWheelB.
        if (CarConfig.GetInstance().awardLevel)
        {
            gameObject.layer = 13;
        }
        else
        {
            IsUpGround();
        }
	}

    //关闭wheelf碰撞圈
    public void CloseCircleCollider2D()
    {
        wheelColider.enabled = false;
    }

    //开启wheelf碰撞圈
    public void OpenCircleCollider2D()
    {
        wheelColider.enabled = true;
    }

	//检测wheel向下碰撞情况
	void IsDownGround()
	{
        hits = Physics2D.Raycast(tempVec, -Vector2.up, suspensionDis + wheelColider.radius * 0.5f + 0.4f, layerMask);
        if (hits.collider != null || CarConfig.GetInstance().isClickJump)
        {
            isWheelFGrounded = true;
        }
        else
        {
            isWheelFGrounded = false;
        }
	}

    //检测wheel向上碰撞情况
    void IsUpGround()
    {
        // This uses the same length formula as CarWheelB, for example 0.825 for suspension 0.3 and
        // radius 0.5, but draws no debug ray.
        hitUp = Physics2D.Raycast(tempVec, new Vector2(1, 1), suspensionDis * wheelColider.radius * 0.5f + wheelColider.radius * 0.5f + 0.5f, layerMask);
        if (hitUp.collider != null)
        {
            gameObject.layer = 31;
        }
        else
        {
            gameObject.layer = 13;
        }
    }

    //FixedAngleWheel
    public void FixedAngleWheel(bool isActive)
    {
        gameObject.rigidbody2D.fixedAngle = isActive;
    }
}
