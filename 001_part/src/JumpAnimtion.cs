/*
 * Returns its GameObject to ItemPool, keyed by name, 0.4 seconds after it starts updating.
 */
using UnityEngine;

public class JumpAnimtion : MonoBehaviour
{       
    private float animTime = 0.4f;

    void Update()
    {
        animTime -= Time.deltaTime;
        if (animTime <= 0)
        {
            DestroySelf();
        }
    }
    void DestroySelf()
    {
        // Reset so a reused instance waits again.
        animTime = 0.4f;
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
