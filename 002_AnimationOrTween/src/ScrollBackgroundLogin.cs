/*
 * Scrolls the texture sideways by adding 0.002 to its UV x each frame, and resets it to 0 once it
 * passes 1.
 */
using UnityEngine;

public class ScrollBackgroundLogin : MonoBehaviour {

	public UITexture test;
	public float speed;
	private float move;
	void Update () {
		move+=0.002f;
		test.uvRect = new Rect(move,0,1,1);
		if(move>1)
		{
			move=0;
		}
	}
}
