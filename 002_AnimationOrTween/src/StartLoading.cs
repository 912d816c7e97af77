/*
 * Animates two loading dots in a repeating 1.5-second cycle: both start hidden, point1 appears at
 * 0.5 s, point2 at 1 s, and at 1.5 s both hide while all three timers restart together.
 */
using UnityEngine;

public class StartLoading : MonoBehaviour {

/**
 * 管理界面上的两点动画以及统一调用
 */

	public UITexture point1;     //点 动画  加载的共享资源
	public UITexture point2;

	private float timer1 = 0.5f;
	private float timer2 = 1f;
	private float timer3 = 1.5f;
	
	// Use this for initialization
	void Start () {
		SetPointActive (false);
	}
	
	// Update is called once per frame
	void Update () {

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

			// Restarting all three timers at once keeps the steps in phase with each other.
			timer1 = 0.5f;
			timer2 = 1;
			timer3 = 1.5f;
			SetPointActive(false);
		}

	}

	private void SetPointActive(bool isShow){

		point1.enabled = isShow;
		point2.enabled = isShow;
	}


}
