/*
 * Gathers seven EdgeCollider2D references from GetCommponent on Awake. Every 40th frame it checks
 * whether the object has dropped more than 25 units left of the main camera; if so, it re-enables
 * all seven colliders and then recycles the object to ItemPool under its name. While active, it
 * also destroys any object tagged Fire that enters its trigger.
 */
using System;
using UnityEngine;

public class MidStart : MonoBehaviour
{
	
	private void Awake()
	{
		this.Init();
	}

	
	private void Init()
	{
		// Indices 0 to 6 are positional, so the order of these assignments must match the
		// GetCommponent list.
		GetCommponent component = base.GetComponent<GetCommponent>();
		this.StartPosition2D = component.GetDefaultGB<EdgeCollider2D>(0);
		this.StartAccPosition2D = component.GetDefaultGB<EdgeCollider2D>(1);
		this.MidPosition2D = component.GetDefaultGB<EdgeCollider2D>(2);
		this.CarLightPosition2D = component.GetDefaultGB<EdgeCollider2D>(3);
		this.stopIncreaseAcc = component.GetDefaultGB<EdgeCollider2D>(4);
		this.MidStopBoss = component.GetDefaultGB<EdgeCollider2D>(5);
		this.ResetCarFly = component.GetDefaultGB<EdgeCollider2D>(6);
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
		// Example: object x 10 and camera x 36 give -26, which is below -25, so the object is
		// recycled.
		return base.transform.position.x - Camera.main.transform.position.x < (float)-25;
	}

	
	private void ReturnToDefaultProperty()
	{
		this.StartPosition2D.enabled = true;
		this.StartAccPosition2D.enabled = true;
		this.MidPosition2D.enabled = true;
		this.CarLightPosition2D.enabled = true;
		this.stopIncreaseAcc.enabled = true;
		this.MidStopBoss.enabled = true;
		this.ResetCarFly.enabled = true;
		ItemPool.GetInstance().Recover(base.gameObject.name, base.gameObject);
	}

	
	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Fire"))
		{
			UnityEngine.Object.Destroy(coll.gameObject);
		}
	}

	
	public EdgeCollider2D StartPosition2D;

	
	public EdgeCollider2D StartAccPosition2D;

	
	public EdgeCollider2D MidPosition2D;

	
	public EdgeCollider2D CarLightPosition2D;

	
	public EdgeCollider2D stopIncreaseAcc;

	
	public EdgeCollider2D MidStopBoss;

	
	public EdgeCollider2D ResetCarFly;
}
