/*
 * Every 50th frame, destroys this object once its x lies less than TempValue.destoryDistance ahead
 * of the main camera's x. For example, with a distance of -10, a camera at x 100 and an object at
 * x 89, 89 - 100 = -11, which is below -10, so it goes.
 */
using UnityEngine;

//隐藏金币
public class CornHeap : MonoBehaviour {

    private Transform myTransform;
    private Transform cameraTransform;

	// Use this for initialization
	void Start () {
        myTransform = transform;
        cameraTransform = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.frameCount % 50 == 0)
        {
            if (CheckIsDestroy())
            {
                Object.Destroy(gameObject);
            }
        }
	}

    bool CheckIsDestroy()
    {
        return (myTransform.position.x - cameraTransform.position.x < TempValue.GetInstance().destoryDistance);
    }

}
