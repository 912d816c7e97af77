/*
 * Spawns pooled SmokeFloat objects near this object; Start must run before ShowSmoke, since each
 * one is parented under the object tagged SmokePosition found there.
 */
using UnityEngine;

public class InitSmokePosition : MonoBehaviour {

    private GameObject ob;

    private Transform myTransform;
    private Transform floatToTransform;
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        floatToTransform = GameObject.FindGameObjectWithTag("SmokePosition").transform;
    }

    //生成烟雾
    public void ShowSmoke()
    {
        ob = ItemPool.GetInstance().GetItem("SmokeFloat");
        ob.transform.parent = floatToTransform;
        ob.transform.localScale = Vector3.one;
        ob.layer = LayerMask.NameToLayer("Nothing");
        // Offsets are x and z within ±0.2 and y from −0.15 to 0.5, so the smoke mostly appears
        // above this position.
        ob.transform.position = new Vector3(myTransform.position.x + Random.Range(-0.2f, 0.2f), myTransform.position.y + Random.Range(-0.15f, 0.5f), myTransform.position.z + Random.Range(-0.2f, 0.2f));
    }
}
