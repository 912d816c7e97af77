/*
 * Boss-hit screen effect that uses iTween, ignoring time scale. The object grows to 1.5 times its
 * size over one second. Then a break-screen prefab appears under UIRoot and the camera shakes. The
 * object then slides down to local y of -340 over two seconds, and finally callBoss is invoked.
 */
using UnityEngine;

public class HitAnim : MonoBehaviour
{
    public DeletgateCallBoss callBoss;
    public delegate void DeletgateCallBoss();

    public void PlayHitScreenAnim()
    {
        // iTween calls oncomplete targets by method name, so renaming OnCompleteMoveTo breaks the
        // chain.
        iTween.ScaleTo(gameObject,iTween.Hash("x",1.5f,"y",1.5f,"z",1,"time",1,"ignoretimescale",true,"oncomplete","OnCompleteMoveTo"));
    }

    void OnCompleteMoveTo()
    {
        GameObject go = NGUITools.AddToChild(GameObject.Find("UIRoot"), Instantiate(Resources.Load("Prefab/GameMonster/Boss/HittedAnim/BreakScreen")as GameObject) as GameObject);
        go.transform.localPosition = new Vector3(0,25,0);
        // The break-screen overlay removes itself after two seconds.
        Destroy(go,2);
        CameraFollowCar.instance.ShakeCameraByBoss();
        iTween.MoveTo(gameObject, iTween.Hash("islocal",true,"y",-340, "time", 2, "ignoretimescale", true, "easetype", iTween.EaseType.linear,"oncomplete","OnCompleteCallDelegate"));
    }

    void OnCompleteCallDelegate()
    {
        // Without a callBoss delegate the object is kept rather than destroyed.
        if(callBoss != null)
        {
            callBoss();
            Destroy(gameObject);
        }
    }
}
