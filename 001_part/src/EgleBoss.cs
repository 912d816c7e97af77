/*
 * Fetches its GetCommponent component on Awake but keeps no state.
 */
using UnityEngine;

public class EgleBoss : MonoBehaviour {

	void Awake(){
		Init();
	}
	
	
	
	private void Init(){
		GetCommponent getCommponent = GetComponent<GetCommponent>();
	}
	void Start () {	
	}
}
