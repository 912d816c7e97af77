/*
 * Holds four EdgeCollider2D references taken from GetCommponent on Awake. Every 40th frame it
 * recycles the object to ItemPool once it is more than 50 units left of the main camera. Before
 * recycling, it enables the first three colliders and disables carDeadFly, so a reused instance
 * starts from the same collider state.
 */
using UnityEngine;

public class MidEnd : MonoBehaviour
{
	
	private void Awake()
	{
		this.Init();
	}

	
	private void Init()
	{
		// Indices 0 to 3 are positional and must match the order in which GetCommponent holds
		// these colliders.
		GetCommponent component = base.GetComponent<GetCommponent>();
		this.EndPosition2D = component.GetDefaultGB<EdgeCollider2D>(0);
		this.EndAccPosition2D = component.GetDefaultGB<EdgeCollider2D>(1);
		this.ChangeBg2D = component.GetDefaultGB<EdgeCollider2D>(2);
		this.carDeadFly = component.GetDefaultGB<EdgeCollider2D>(3);
	}

	
	private void Update()
	{
		if (Time.frameCount % 40 != 0)
		{
			return;
		}
		if (this.CheckIfDestroy())
		{
			this.ReturnToDefaultProperty();
		}
	}

	
	private bool CheckIfDestroy()
	{
		return base.transform.position.x - Camera.main.transform.position.x < (float)-50;
	}

	
	private void ReturnToDefaultProperty()
	{
		this.EndPosition2D.enabled = true;
		this.EndAccPosition2D.enabled = true;
		this.ChangeBg2D.enabled = true;
		this.carDeadFly.enabled = false;
		ItemPool.GetInstance().Recover(base.gameObject.name, base.gameObject);
	}

	
	public EdgeCollider2D EndPosition2D;

	
	public EdgeCollider2D EndAccPosition2D;

	
	public EdgeCollider2D ChangeBg2D;

	
	public EdgeCollider2D carDeadFly;
}
