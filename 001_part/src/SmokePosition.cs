/*
 * Spawns smoke prefabs under this object in repeating cycles and drifts them away with iTween:
 * Update starts EndPosition while isShow is false, which waits, spawns smoke and sets isShow, then
 * StartPosition waits again and clears it.
 */
using UnityEngine;
using System.Collections;

public class SmokePosition : MonoBehaviour {

	private Transform myTransform;
	private bool isShow = false;

	private float rendomNum = 0;

	void Start () {
		myTransform = transform;
	}

	void Update () {
		if(!isShow){ 
			// The integer overload gives a whole number of seconds from 2 to 5, used by both
			// waits.
			rendomNum = Random.Range(2,6);
			StartCoroutine("EndPosition");
		}
	}

	IEnumerator EndPosition(){
		yield return new WaitForSeconds(rendomNum);
		StopCoroutine("EndPosition");

		// The upper bound is redrawn on every check.
		for(int i=0;i<Random.Range(3,6);i++){
			GameObject smokeMesh = Instantiate(Resources.Load("Prefab/Smoke/SmokePrefab")) as GameObject;
			smokeMesh.transform.parent = transform;
			smokeMesh.transform.localPosition = Vector3.zero;
			smokeMesh.transform.localRotation = Quaternion.identity;
			smokeMesh.transform.localScale = Vector3.one;

			iTween.MoveTo(smokeMesh, iTween.Hash("x",Random.Range(20,100),"y",Random.Range(20,100),"time",200,"EaseType","linear"));
		}

		isShow = true;
		yield return StartCoroutine("StartPosition");
	}

	IEnumerator StartPosition(){
		yield return new WaitForSeconds(rendomNum);
		isShow = false;
	}
}
