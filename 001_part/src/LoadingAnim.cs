/*
 * Looping loading-dots effect: the first dot shows at 0.5 s, the second at 1 s, and both hide at
 * 1.5 s, when the timers reset. Awake reads the two UITextures from GetCommponent slots 0 and 1.
 */
using UnityEngine;

public class LoadingAnim : MonoBehaviour {

	public UITexture point1;
	public UITexture point2;

	//第一个点
	private float timer1 = 0.5f;
	//第二个点
	private float timer2 = 1f;
	//第三个点
	private float timer3 = 1.5f;
	
	void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent> ();
		point1 = gc.GetDefaultGB<UITexture>(0);
		point2 = gc.GetDefaultGB<UITexture>(1);
	}

	void Start () {
		// Timers run on deltaTime, which is zero while timeScale is zero, so the scale is forced
		// back to 1.
		Time.timeScale = 1;
		timer1 = 0.5f;
		timer2 = 1f;
		timer3 = 1.5f;
		SetPointActive (false);
	}

	void Update () {
		// Each timer counts down every frame; once below zero, its dot is re-enabled each frame
		// until the reset.
		ShowPoint1 ();
		ShowPoint2 ();
		HidePoint12 ();
	}

	private void ShowPoint1(){
		timer1 -= Time.deltaTime;
		if (timer1 <= 0) {
			point1.enabled = true;
		}
	}

	private void ShowPoint2(){
		timer2 -= Time.deltaTime;
		if (timer2 <= 0) {
			point2.enabled = true;
		}
	}

	private void HidePoint12(){
		timer3 -= Time.deltaTime;
		if (timer3 <= 0) {
			// After the reset, a leftover of timer3 below zero is dropped, so each cycle starts
			// from exactly 0.5, 1 and 1.5 s.
			timer1 = 0.5f;
			timer2 = 1f;
			timer3 = 1.5f;
			SetPointActive (false);
		}
	}

	private void SetPointActive(bool isShow){
		point1.enabled = isShow;
		point2.enabled = isShow;
	}
}
