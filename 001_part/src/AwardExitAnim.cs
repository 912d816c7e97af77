/*
 * Restores the normal background music, then after half a second re-allows jumping and destroys
 * this exit effect object.
 */
using UnityEngine;
using System.Collections;

public class AwardExitAnim : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameController.instance.PlayBGMAudio();
        StartCoroutine("DestroySelf");
    }

    //删除自己
    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(0.5f);
        UserInfos.GetInstance().canNotJumpWhenAwardLevel = false;
        Destroy(gameObject);
    }
}
