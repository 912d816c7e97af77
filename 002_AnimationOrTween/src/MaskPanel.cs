/*
 * Backing panel for a popup; while disableClick is true, which is the default, a click destroys it
 * together with its popup child.
 */
using UnityEngine;

public class MaskPanel : MonoBehaviour {
	private bool disableClick = true;

	public void disableOnClick(bool flag)
	{
		disableClick = flag;
	}

	private void OnClick()
	{
		if (disableClick)
		{
			Destroy(gameObject);
		}
	}
	
}
