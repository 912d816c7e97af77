/*
 * Collects pickups that enter the magnet's trigger. For any of seven collectible tags it plays the
 * collect sound, shows the straw object for 0.15 s, tweens the pickup toward the magnet's first
 * child with the Magnet timing, shows smoke and adds the pickup's GetCornScore to the player's
 * current score. Awake takes the straw and smoke objects from the first two GameObject slots of
 * GetCommponent, and Start caches their components, so both slots must be filled.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

    GameObject straw;
    GameObject smokeGb;

    Straw showStrawAnim;
    InitSmokePosition smoke;

    Transform magnetPosition;

    void Awake(){
        Init();
    }

    void Init(){
        GetCommponent getCommpent = GetComponent<GetCommponent>();
        straw = getCommpent.defaultGameObject[0];
        smokeGb = getCommpent.defaultGameObject[1];
    }

	void Start(){
        // The first child is the point pickups are pulled to, so the magnet needs at least one
        // child.
        magnetPosition = transform.GetChild(0).transform;
        smoke = smokeGb.GetComponent<InitSmokePosition>();
        showStrawAnim = straw.GetComponent<Straw>();
	}

    /// <summary>
    /// An object has a single tag, so at most one branch runs per contact; every object with these
    /// tags needs a CellectGoods component.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll){
        GameObject point = coll.gameObject;
        if (point.CompareTag("Apple")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("Banana")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("ColorCorn")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("CommonCorn")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("CornHeaps")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("FlyStar")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
        if (point.CompareTag("Watermelon")){
            PlayMusicEffect();
            CarHitSingleCorn(point);
        }
    }
    void PlayMusicEffect(){
        AudioMngr.GetInstance().PlayCellectEffect("GameEffect/cellectGoods");
    }

    void CarHitSingleCorn(GameObject tempGameObject){
        IsPlayStrawAnim(true);//播放吸玉米动画
        PlayCornDisappearAnim(tempGameObject);//播放玉米被吸走动画
        smoke.ShowSmoke();
        // GetCornScore also advances task and achievement counters, so each trigger entry counts
        // as one pickup.
        UserInfos.GetInstance().currentScore += tempGameObject.GetComponent<CellectGoods>().GetCornScore();
    }

    void IsPlayStrawAnim(bool isActive){
        straw.SetActive(isActive);
        // Each hit schedules its own close, so in a burst the straw hides 0.15 s after the first
        // hit.
        Invoke("CloseStrawAnim", .15f);
    }
    void CloseStrawAnim(){
        straw.SetActive(false);
    }

    void PlayCornDisappearAnim(GameObject tempGameObject){
        CellectGoods cellect = tempGameObject.GetComponent<CellectGoods>();
        cellect.MoveToTargetObj(magnetPosition,"Magnet");
    }
}
