/*
 * Runs on one object in the bonus stretch. Every 15th frame it hands itself back to ItemPool,
 * under its own name, once it is more than 7 units left of the main camera. When it touches an
 * AwardLevelTrigger, it ends the bonus level: it plays the exit animation, clears the car, user
 * and background award flags, and calls CarControlor to leave the level.
 */
using UnityEngine;

public class AwardLevelEnd : MonoBehaviour {

    BgController bgController;

    // Use this for initialization
    void Start()
    {        
        bgController = GameObject.FindGameObjectWithTag("BackgroundCamera").GetComponent<BgController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (bgController == null)
        {
            bgController = GameObject.FindGameObjectWithTag("BackgroundCamera").transform.GetComponent<BgController>();
        }

        // The camera comparison runs only every 15th frame. For example, an object at x 3 with the
        // camera at x 11 gives -8, which is past -7, so the object is recovered.
        if (Time.frameCount % 15 == 0)
        {
            if (CheckIsDestroy())
            {
                ItemPool.GetInstance().Recover(gameObject.name, gameObject);
            }
        }
    }

    bool CheckIsDestroy()
    {
        if (transform.position.x - Camera.main.transform.position.x < -7)
        {
            return true;
        }
        return false;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject collObject = coll.gameObject;

        if (collObject.CompareTag("AwardLevelTrigger"))
        {
            // The exit animation is added once, under the Root object.
            GameObject awardExitAnim = Resources.Load("Prefab/AwardLevelAnim/AwardExitAnim") as GameObject;
            GameObject awardExitAnimObject = NGUITools.AddChild(GameObject.FindGameObjectWithTag("Root"), awardExitAnim);

            CarConfig.GetInstance().awardLevel = false;

            CarConfig.GetInstance().isAccFly = true;
            CarConfig.GetInstance().isAccFull = false;

            CarConfig.GetInstance().exitAwardLevel = true;

            UserInfos.GetInstance().canNotJumpWhenAwardLevel = true;

            // The background controller is looked up again here because Start or Update may not
            // have found it yet.
            if (bgController == null)
            {
                bgController = GameObject.FindGameObjectWithTag("BackgroundCamera").transform.GetComponent<BgController>();
            }
            bgController.IsAwardLevel(false);
            bgController.IsAward2Level(false);

            CarControlor.instance.ExitAwardLevel();
        }
    }
}
