/*
 * Every 40th frame, returns this object to ItemPool under its own name once its x is more than 50
 * units left of the main camera.
 */
using UnityEngine;

public class MidMid : MonoBehaviour
{
	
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
		ItemPool.GetInstance().Recover(base.gameObject.name, base.gameObject);
	}
}
