/*
 * Shows a tip label and destroys it once SetData's time has passed in real seconds since Start,
 * unaffected by timeScale; with no SetData the time is 0, so the tip goes on the first Update.
 */
using UnityEngine;

public class MsgTipsItem : MonoBehaviour {
	public UILabel label;

	private float systemRealTime;
	private float tempTime;

	void Start () {
		systemRealTime = Time.realtimeSinceStartup;
	}
	
	void Update () {
		if (Time.realtimeSinceStartup - systemRealTime >= tempTime) {
			Destroy(this.gameObject);
		}
	}
	public void SetData(string text, float time) {
		label.text = text;
		tempTime = time;
		gameObject.SetActive(true);
	}
}
