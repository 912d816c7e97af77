/*
 * Shows the current distance and score at the top of the screen during a race. Start resets the
 * stored distance and score to 0. Each frame the distance label is refreshed only when the
 * whole-number distance changes, and that change also advances the award time line unless
 * CarConfig.awardLevel is set. The score label is rewritten every frame.
 */
using UnityEngine;

public class TopMenuLabel : MonoBehaviour {
    public UILabel scoreLable;
    public UILabel distanceLable;
    public UILabel cornNum;

    private int distacne;
    private AwardTimeLine awardLevel;
    private int oldDistance = 0;

	void Awake () {
        Init();
	}

    void Init() {
        GetCommponent temp = GetComponent<GetCommponent>();
        scoreLable = temp.GetDefaultGB<UILabel>(0);
        distanceLable = temp.GetDefaultGB<UILabel>(1);
        cornNum = temp.GetDefaultGB<UILabel>(2);
    }
	// Use this for initialization
	void Start () {
        awardLevel = GameObject.FindGameObjectWithTag("AwardTimeLine").GetComponent<AwardTimeLine>();
        UserInfos.GetInstance().distance = 0;
        UserInfos.GetInstance().currentScore = 0;
    }

	// Update is called once per frame
	void Update () {
        // The distance is cut down to a whole number, so 12.7 becomes 12 and the label changes
        // only once per whole unit.
        distacne = (int)CarControlor.instance.currentDistance;
        if (distacne != oldDistance) {
            if (!CarConfig.GetInstance().awardLevel) {
                awardLevel.AddDistanceToAwardLevel();
            }
            // The final distance is stored on each change, so it always holds the last
            // whole-number distance reached.
            UserInfos.GetInstance().finialDistance = distacne;
            distanceLable.text = distacne + "";
            oldDistance = distacne;
        }
        scoreLable.text = UserInfos.GetInstance().currentScore + "";

    }
}
