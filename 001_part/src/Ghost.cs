/*
 * Each frame moves the object's local y toward 1 at 2 units per second, keeping x and z.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {
    Vector3 tempPosition;
	void Update () {
        tempPosition = transform.localPosition;
        tempPosition.y = Mathf.MoveTowards(tempPosition.y, 1, Time.deltaTime * 2);
        transform.localPosition = tempPosition;
	}
}
