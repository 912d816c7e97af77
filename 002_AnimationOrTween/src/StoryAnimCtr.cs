/*
 * Steps a story sequence. GotoNext checks isAllOver first, then last, then next and deactive, and
 * an object named Next runs it once on start.
 */
using UnityEngine;

public class StoryAnimCtr : MonoBehaviour 
{
	public GameObject last;
	public GameObject next;
	public GameObject deactive;
	public bool isAllOver = false;

	// Use this for initialization
	void Start () 
	{
		if (this.gameObject.name == "Next")
		{
			GotoNext();
		}
	}

	public void GotoNext()
	{
		if (isAllOver)
		{
			Destroy(last);
			return;
		}
		if (last != null)
		{
			last.GetComponent<TweenPosition>().enabled = true;
			return;
		}
		if (next != null)
		{
			next.SetActive(true);
		}
		if (deactive != null)
		{
			deactive.SetActive(false);
		}
	}
}
