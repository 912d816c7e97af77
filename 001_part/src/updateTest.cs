/*
 * During Awake, copies the first entry of each GetCommponent default array (GameObject, string,
 * int, float) into the matching public field.
 */
using UnityEngine;

public class UpdateTest : MonoBehaviour {

    public GameObject gb;
    public string str;
    public int int_s;
    public float float_s;

    public void Awake() {
        Init();
    }

	void Init () {
        GetCommponent gc = GetComponent<GetCommponent>();
        gb = gc.defaultGameObject[0];
        str = gc.defaultStrVal[0];
        int_s = gc.defaultIntVale[0];
        float_s = gc.defaultFloatVale[0];
	}
}
