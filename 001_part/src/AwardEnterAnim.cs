/*
 * Runs the award-level entry effect: switches to the award-level music, then after one second
 * tells the Player-tagged car to enter the award level, re-allows jumping and destroys itself.
 */
using UnityEngine;
using System.Collections;

//奖励关卡，车子出现的动画
public class AwardEnterAnim : MonoBehaviour {

    private CarControlor carControl;

    // Use this for initialization
    void Start()
    {
        GameController.instance.PlayAwardLevelBGMAudio();
        carControl = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        StartCoroutine("DestroySelf");
    }

    //删除自己
    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(1.0f);
        carControl.GetAwardLevel();
        UserInfos.GetInstance().canNotJumpWhenAwardLevel = false;
        Destroy(gameObject);
    }
}
