/*
 * Reveals the parent object once something tagged CarLight enters this trigger, by switching on
 * the parent's sprite renderer and circle collider.
 */
using UnityEngine;

public class ShowCorns : MonoBehaviour
{
    private Transform myTransform;

    void Start()
    {
        myTransform = transform;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "CarLight")
        {
            // Nothing here turns them off again, so the parent stays shown after the light leaves.
            SpriteRenderer sr = myTransform.parent.transform.GetComponent<SpriteRenderer>();
            sr.enabled = true;

            CircleCollider2D c2d = myTransform.parent.transform.GetComponent<CircleCollider2D>();
            c2d.enabled = true;
        }
    }
}
