/*
 * Keeps a group of coins hidden until the car's light reaches it. A trigger tagged CarLight
 * activates every direct child, and every 50th frame the object destroys itself once the main
 * camera is more than 8 units past it on x, for example with the camera at x 20 and the object at
 * x 11.
 */
using UnityEngine;

//隐藏金币
public class HideCornHeap : MonoBehaviour {

    private int i;

    private Transform myTransform;
    private Transform cameraTransform;
    
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        cameraTransform = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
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
        return (cameraTransform.position.x - myTransform.position.x > 8.0f);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("CarLight"))
        {
            // The field i serves as the loop counter; children are only switched on here and never
            // off.
            for (i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
}
