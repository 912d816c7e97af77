/*
 * Scene-switch effect that removes its own object half a second after it starts.
 */
using UnityEngine;
using System.Collections;

//奖励关中，切换场景时候的关卡特效
public class ChangeLandAndBGAnim : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        StartCoroutine("DestroySelf");
    }

    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
