/*
 * Every 50th frame, once the end marker's x minus the main camera's x drops below destoryDistance,
 * hands this object back to ItemPool under its name.
 */
using UnityEngine;

public class Empty : MonoBehaviour {

	public GameObject end;

	private void Awake(){
		Init ();
	}

	private void Init(){

		GetCommponent gc = GetComponent<GetCommponent>();
		end = gc.defaultGameObject [0];
	}

	void Update(){

		if (Time.frameCount%50 == 0) {
			if (CheckIfDestroy() == true)
			{
				ItemPool.GetInstance().Recover(gameObject.name,gameObject);
			}		
		}
	}

	private bool CheckIfDestroy(){
		return end.transform.position.x - Camera.main.transform.position.x < TempValue.GetInstance().destoryDistance;
	}
}
