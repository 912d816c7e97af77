/*
 * Returns this object to ItemPool once it falls behind the main camera, checking only every 30th
 * frame. It re-enables the SpriteRenderer first, so a reused instance starts visible.
 */
using UnityEngine;

public class Cliff : MonoBehaviour
{
	
	private void Awake()
	{
		this.Init();
	}

	
	private void Init()
	{
		this.sr = base.gameObject.GetComponent<SpriteRenderer>();
	}

	
	private void Update()
	{
		if (Time.frameCount % 30 != 0)
		{
			return;
		}
		if (this.CheckIsDestroy())
		{
			if (!this.sr.enabled)
			{
				this.sr.enabled = true;
			}
			ItemPool.GetInstance().Recover(base.gameObject.name, base.gameObject);
		}
	}

	
	private bool CheckIsDestroy()
	{
		return base.transform.position.x - Camera.main.transform.position.x < TempValue.GetInstance().destoryDistance;
	}

	
	private SpriteRenderer sr;
}
