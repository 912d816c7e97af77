/*
 * Holds references to the car texture and the driver and wheel sprites; Start and Update are
 * empty.
 */
using UnityEngine;

public class ShowCarAnim : MonoBehaviour {

	public UITexture car;
	public UISprite driver;
	public UISprite wheelF;
	public UISprite wheelB;


	void Start () {
	
	}
	
	void Update () {
	}
}
