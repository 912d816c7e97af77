/*
 * Each fixed step moves the smoke 0.65 × fixedDeltaTime of the remaining gap toward the
 * SmokePosition object (1.3% at 0.02 s), an eased approach, and returns it to the pool once it is
 * closer than 0.6.
 */
using UnityEngine;

public class SmokeFloat : MonoBehaviour {
    //飘动的烟雾到达目的地后被销毁
    private Transform floatToTransform;
    //移动速度
    private float floatSpeed = 0.65f;
    //离目标距离小于此参数值即停止移动
    private float destroyDistance = 0.6f;
    private Vector3 stopBossPosition;
    private Vector3 amount;
    private bool isGetSmokePosition = true;

    void FixedUpdate()
    {
        if (isGetSmokePosition)
        {
            floatToTransform = GameObject.FindGameObjectWithTag("SmokePosition").transform;
            isGetSmokePosition = false;
        }
        stopBossPosition = floatToTransform.position;
        amount = stopBossPosition - transform.position;
        amount = amount * floatSpeed * Time.fixedDeltaTime;
        transform.position += amount;
        if (Vector3.Distance(transform.position, stopBossPosition) < destroyDistance)
        {
            DestorySelf();
        }
    }
    private void DestorySelf()
    {
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
        // Set again so that when the pooled object is reused it looks the target up anew.
        isGetSmokePosition = true;
    }
}
