/*
 * Drives one collectible pickup: Awake reads its id from GetCommponent, Start loads its score and
 * count from CellectParseXML, and Update removes it once it lags ten units behind the main camera.
 * Pickups with id 30007 move on their own, zigzagging up and down while drifting right, and can be
 * relaunched from the car's speed. Collectors such as Magnet call GetCornScore for points and
 * MoveToTargetObj or UseAbsorb to pull the pickup toward them. An id-30001 pickup touching a
 * StoneToGold trigger takes on the look and values of entry 30002 when either stone-to-gold flag
 * is set.
 */
using System.Collections;
using UnityEngine;
using LitJson;

public class CellectGoods : MonoBehaviour {

    CellectEntity cellectEntity;
    Rigidbody2D rigid2D;
    CircleCollider2D circle2D;
    Animator anim;
    SpriteRenderer cellectSprite;

    public CarControlor carControlor;

    /// <summary>
    /// Set from outside together with isFlyStarMove; the next FixedUpdate jumps to this point,
    /// recomputes moveSpeedX and clears the flag.
    /// </summary>
    public Vector3 flyStarPosition;
    public int cellectId = 0;

    int cellectScore = 0;
    int cellectCount = 0;

    /// <summary>
    /// Offset from the camera's x below which the pickup is destroyed; -10 means ten units to its
    /// left.
    /// </summary>
    int destroyDistance = -10;

    public bool isFlyStarMove = false;
    public int flySpeed = 3;

    /// <summary>
    /// The temp values are the slower settings that replace maxY, moveSpeedX and moveSpeedY once
    /// subTime runs out.
    /// </summary>
    float tempMaxY = 1.8f;
    float maxY = 3.0f;
    float mixY = 0.6f;

    /// <summary>
    /// +1 moves up and -1 down; FixedUpdate flips it at maxY and mixY.
    /// </summary>
    int direction = 1;

    float tempMoveSpeedX = 4;
    float moveSpeedX = 8;

    float tempMoveSpeedY = 1.8f;
    float moveSpeedY = 3;
   
    /// <summary>
    /// Seconds of the fast phase; FixedUpdate counts it down and nothing in this class raises it
    /// again.
    /// </summary>
    float subTime = 2f;
    public Vector3[] pathd = new Vector3[3];

    void Awake(){
        Init();
    }

    /// <summary>
    /// Runs from Awake so cellectId is set before Start looks up its entry; the id is the first int
    /// slot of GetCommponent.
    /// </summary>
    void Init(){
        GetCommponent getCommpent = GetComponent<GetCommponent>();
        cellectId = getCommpent.defaultIntVale[0];

        rigid2D = transform.GetComponent<Rigidbody2D>();
        circle2D = transform.GetComponent<CircleCollider2D>();
        anim = transform.GetComponent<Animator>();

        cellectSprite = transform.GetComponent<SpriteRenderer>();
    }

    void Start(){
        // Needs an object tagged Player with a CarControlor, whose Rigidbody2D velocity
        // FixedUpdate reads.
        carControlor =GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        cellectEntity = CellectParseXML.GetCellectEntityById(cellectId);
        cellectScore = cellectEntity.cellectScore;
        cellectCount = cellectEntity.cellectCount;
    }

    void Update(){
        // The distance check only runs on frames whose count is a multiple of NumberConfig.Forty,
        // not every frame.
        if (Time.frameCount % NumberConfig.Forty == NumberConfig.Zero){
            if(CheckIsDestroy()){                
                ResetProperty();                
            }
        }    
    }

    void FixedUpdate(){
        // Only id 30007 moves by itself here; other pickups stay put unless a collector moves
        // them.
        if (cellectId == 30007){
            if (isFlyStarMove == true){
                // Relaunch speed is the car's horizontal velocity plus 1.5, e.g. a car at 6 gives
                // 7.5, so the pickup pulls ahead of the car.
                moveSpeedX = carControlor.myRigid2D.velocity.x + 1.5f;
                transform.position = flyStarPosition;
                isFlyStarMove = false;
            }
            Vector3 position = transform.position;
            position.x = position.x + moveSpeedX*Time.fixedDeltaTime;
            // Each step moves y by moveSpeedY times direction, e.g. 3 × 0.02 = 0.06; crossing maxY
            // turns it down and dropping under mixY turns it up, so it zigzags between 0.6 and
            // 3.0, later 1.8.
            position.y = position.y + direction*moveSpeedY*Time.fixedDeltaTime;
            transform.position = position;
            if(transform.position.y > maxY){
                direction = -1;
            }else if(transform.position.y < mixY){
                direction = 1;
            } 
            subTime -= Time.fixedDeltaTime;
            // After 2 s of fixed steps the slow values apply; the test stays true afterward and
            // only reapplies the same numbers.
            if(subTime <= 0 ){
                moveSpeedX = tempMoveSpeedX;
                moveSpeedY = tempMoveSpeedY;
                maxY = tempMaxY;
            }
        }                 
    }

    /// <summary>
    /// True once the pickup is more than 10 units left of the camera, e.g. pickup x 5 and camera x
    /// 16 give -11, below -10.
    /// </summary>
    bool CheckIsDestroy(){
        if(transform.position.x - Camera.main.transform.position.x < destroyDistance){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Either flag swaps sprite, score and count to entry 30002; with both set the same swap just
    /// runs twice. cellectId stays 30001, so GetCornScore still handles it by that id.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.CompareTag("StoneToGold")){
            if(cellectId == 30001){               
                if(GameBuff.GetInstance().stoneToGoldInGame) {
                    CellectEntity cellect = CellectParseXML.GetCellectEntityById(30002);
                    cellectSprite.sprite = Resources.Load<Sprite>("Icon/CellectIcon/" + cellect.cellectIcon);
                    cellectScore = cellect.cellectScore;
                    cellectCount = cellect.cellectCount;
                }
                if(SkillConfig.GetInstance().cornToCellectStatusBySpecialClass){
                    CellectEntity cellect = CellectParseXML.GetCellectEntityById(30002);
                    cellectSprite.sprite = Resources.Load<Sprite>("Icon/CellectIcon/" + cellect.cellectIcon);
                    cellectScore = cellect.cellectScore;
                    cellectCount = cellect.cellectCount;
                }
            }
        }
    }

    #region 属性设置

    /// <summary>
    /// Returns scale to 1 and position to the origin before destroying the pickup.
    /// </summary>
    void ResetProperty(){
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        transform.position = Vector3.zero;
        DestroySelf();
    }

    /// <summary>
    /// Besides returning points, this adds one to task and achievement counters for ids 30003 to
    /// 30007, so each call counts as one pickup collected. Id 30007 is scaled by 1 plus the pet
    /// fly-star bonus; other ids by the pet fly bonus while CarConfig.isFlying, else by the
    /// reward-level bonus while CarConfig.awardLevel, else left as is.
    /// </summary>
    public int GetCornScore(){
        if (cellectId != 30007){
            switch (cellectId){
                case 30001:                   
                    break;
                case 30002:
                    break;
                case 30003:
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Apple, 1);
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Target1, 1);
                    AchievementConfig.GetInstance().SetDict((int)AchievementType.CollectApple, 1);
                    break;
                case 30004:
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Banana, 1);
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Target2, 1);
                    AchievementConfig.GetInstance().SetDict((int)AchievementType.CollectMagicBanana, 1);
                    break;
                case 30006:
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Watermelon, 1);
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Target3, 1);
                    AchievementConfig.GetInstance().SetDict((int)AchievementType.SaveCallinDe, 1);
                    break;
                case 30005:
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.ColorCorn, 1);
                    TaskConfig.GetInstance().SetTaskDict((int)QuestType.Target4, 1);
                    AchievementConfig.GetInstance().SetDict((int)AchievementType.CollectMantyCorn, 1);
                    break;
                case 30007:                   
                    break;
            }

            // Flying wins over awardLevel; the cast truncates, e.g. score 10 with bonus 0.25 gives
            // 12.5, returned as 12.
            if(CarConfig.GetInstance().isFlying){
                return (int)(cellectScore*(1 + SkillConfig.GetInstance().currentPetFlyCarStatusScore));
            }else if(CarConfig.GetInstance().awardLevel){
                return (int)(cellectScore*(1 + SkillConfig.GetInstance().currentPetRewardLevelScore));
            }else{
                return cellectScore;
            }            
        } else{
            TaskConfig.GetInstance().SetTaskDict((int)QuestType.FlyStar, 1);
            TaskConfig.GetInstance().SetTaskDict((int)QuestType.Target, 1);
            AchievementConfig.GetInstance().SetDict((int)AchievementType.CollectFlyStarCorn, 1);
            return (int)(cellectScore * (1 + SkillConfig.GetInstance().currentPetFlyStarScore));           
        }
    }

    /// <summary>
    /// The target position is taken once, so the tween heads for where the target was, not where it
    /// goes. Fly and Magnet destroy the pickup partway through (0.18 of 0.7 s, 0.25 of 0.9 s), so
    /// it vanishes before arriving; Normal keeps it; any other name does nothing.
    /// </summary>
    public void MoveToTargetObj(Transform targetTransform, string typeName){
        switch(typeName){
            case "Normal":
                iTween.MoveTo(gameObject, targetTransform.position, .35f);
                break;
            case "Fly":
                iTween.MoveTo(gameObject, targetTransform.position, .7f);
                Destroy(gameObject, .18f);               
                break;
            case "Magnet":
                iTween.MoveTo(gameObject, targetTransform.position, .9f);
                Destroy(gameObject, .25f);               
                break;       
        }   
    }

    #endregion 属性设置

    public void DestroySelf(){
        Destroy(gameObject);
    }

    #region 吸收状态

    bool useAbsorb = false;
    float flySpeedToTarget = 0f;
    float destroyDis = 0f;
    bool isLoop = false;

    /// <summary>
    /// Coroutine that each frame closes the fraction flySpeedToTarget × smoothDeltaTime of the gap
    /// to the target's live position, e.g. 8 × 0.016 ≈ 0.13 for Normal. It stops within destroyDis;
    /// Fly and Magnet then destroy the pickup, while Normal leaves it near the target. An unlisted
    /// type keeps the speed and distance set by an earlier call, 0 at first.
    /// </summary>
    public IEnumerator UseAbsorb(GameObject targetObj, string type){
        switch (type){
            case "Normal":               
                flySpeedToTarget = 8f;
                destroyDis = 0.1f;
                break;
            case "Fly":                
                flySpeedToTarget = 4.5f;
                destroyDis = 2f; //两者接触时销毁
                break;
            case "Magnet":
                flySpeedToTarget = 4f;
                destroyDis = 3f; //两者接触时销毁
                break;
            default:
                break;
        }
        // useAbsorb marks the pickup as being pulled for the whole run, while isLoop ends the loop
        // once it is close enough.
        isLoop = useAbsorb = true;

        while (isLoop){

            transform.position = Vector3.Lerp(transform.position, targetObj.transform.position, flySpeedToTarget * Time.smoothDeltaTime);

            if (Vector3.Distance(transform.position, targetObj.transform.position) < destroyDis){
                isLoop = false;
                if(type != "Normal"){
                    DestroySelf();
                }               
            }
            yield return 0;
        }

        isLoop = useAbsorb = false;       
        StopCoroutine("UseAbsorb");
        yield return 0;
    }

    #endregion 吸收状态
}
