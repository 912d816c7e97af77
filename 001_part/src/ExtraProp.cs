/*
 * Tracks timed prop effects and the label that shows the remaining buff during a run.
 * CheckExtraPropStatus receives a prop id. For fly-type buffs it shows the label with a seconds or
 * metres value; for stone-to-gold, magnet and super it sets the CarConfig busy flags that
 * AwardPropInGame checks. Each frame Update counts down the GameBuff and SkillConfig timers by
 * Time.deltaTime. When a timer reaches zero it ends the effect on the car, clears the flags and
 * hides the label. Stone-to-gold instead ends after a distance is covered. The two Close methods
 * end magnet and super at once by zeroing their timers.
 */
using UnityEngine;

public class ExtraProp : MonoBehaviour
{
    public UILabel label;
    public UISprite icon;

    //载入游戏时的Buff相关
    private CarControlor carScript;
    /// <summary>
    /// These flags drive the countdowns in Update; each is set in CheckExtraPropStatus and cleared
    /// when its effect ends.
    /// </summary>
    private bool isStoneToGoldInGame = false;
    private bool isFlyCarInGame = false;
    private bool isMagnetInGame = false;
    private bool isSuperInGame = false;

    //游戏中关于显示Label开关Bool
    private bool isStartGameFlyCarBuff = false;
    private bool isDeathFlyCarBuff = false;
    private bool isSuperFlyCarBuff = false;
    private bool isFinialFlyCarBuff = false;
    private bool isCarSkillFlyCar = false;

    //石转金计算临时值
    private float currentDis = 0;

    public ExtraProp()
    {

    }

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getCommponentTool = GetComponent<GetCommponent>();
        label = getCommponentTool.GetDefaultGB<UILabel>((int)ExtraPropEnum.Label);
        icon = getCommponentTool.GetDefaultGB<UISprite>((int)ExtraPropEnum.Icon);
    }

    private void Start()
    {
        carScript = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        label.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each case returns early when its effect is already active, so the flags are not set twice;
    /// 40009 and 40014 change no state here.
    /// </summary>
    public void CheckExtraPropStatus(int propId)
    {
        switch (propId)
        {
            //车技能飞车
            case 44444:
                // The car-skill case counts down SkillConfig.carSkill_FlyCarTime instead of a
                // GameBuff value.
                if (CarConfig.GetInstance().isFlying) { return; }

                IsShowLabelTips();

                isCarSkillFlyCar = true;
                label.text = string.Format("{0}{1}{2}", "开局飞车", SkillConfig.GetInstance().carSkill_FlyCarTime, "秒");
                break;
            //开局飞车
            case 40004:
                if (CarConfig.GetInstance().isFlying) { return; }

                IsShowLabelTips();

                isStartGameFlyCarBuff = true;
                label.text = string.Format("{0}{1}{2}", "开局飞车", GameBuff.GetInstance().startGameFlyCarTimeByProp, "秒");
                break;
            //死亡飞车
            case 40005:
                if (CarConfig.GetInstance().isFlying) { return; }

                IsShowLabelTips();

                isDeathFlyCarBuff = true;
                // Shown in metres: time × flyCarVelocity ÷ carMetresRate, truncated. For example 5
                // × 20 ÷ 2 = 50 metres.
                label.text = string.Format("{0}{1}{2}", "死亡飞车", (int)(GameBuff.GetInstance().deathFlyCarTimeByProp * UserInfos.GetInstance().flyCarVelocity / UserInfos.GetInstance().carMetresRate), "米");
                break;
            //超级保护
            case 40006:
                if (GameBuff.GetInstance().superProtect) { return; }
                break;
            //超级飞车
            case 40007:
                if (CarConfig.GetInstance().isFlying) { return; }

                IsShowLabelTips();

                isSuperFlyCarBuff = true;
                label.text = string.Format("{0}{1}{2}", "超级飞车", GameBuff.GetInstance().superFlyCarTimeByProp, "秒");
                break;
            //终极冲刺
            case 40008:
                if (CarConfig.GetInstance().isFlying) { return; }

                IsShowLabelTips();

                isFinialFlyCarBuff = true;
                // Same formula as the death buff plus 1 before truncation; for example 5 × 20 ÷ 2
                // + 1 = 51 metres.
                label.text = string.Format("{0}{1}{2}", "终极冲刺", (int)(GameBuff.GetInstance().finialFlyCarTimeByProp * UserInfos.GetInstance().flyCarVelocity / UserInfos.GetInstance().carMetresRate + 1), "米");
                break;
            //Boss来袭

            case 40009:
                break;
            //石转金
            case 40010:
                if (CarConfig.GetInstance().isStoneToGoldIng)
                {
                    return;
                }
                isStoneToGoldInGame = true;
                CarConfig.GetInstance().isStoneToGoldIng = true;
                break;
            //飞车（目前是超级喷气背包）
            case 40011:
                if (CarConfig.GetInstance().isFlying) { return; }

                isFlyCarInGame = true;
                break;
            //磁铁
            case 40012:
                if (CarConfig.GetInstance().isReleaseMagnetIng)
                {
                    return;
                }
                // The busy flag is set here and cleared in Update or in CloseMagnetByPropInGame.
                isMagnetInGame = true;
                CarConfig.GetInstance().isReleaseMagnetIng = true;
                //开启磁铁时，关闭收集物本身的收集条件  修改为开启磁铁效果
                carScript.cellectObject.enabled = false;
                break;
            //超级模式
            case 40013:
                if (CarConfig.GetInstance().isReleaseSuperIng)
                {
                    return;
                }
                isSuperInGame = true;
                CarConfig.GetInstance().isReleaseSuperIng = true;
                break;
            //护盾
            case 40014:
                if (GameBuff.GetInstance().protectInGame)
                {
                    return;
                }
                break;
        }
    }

    /// <summary>
    ///  判断是否顯示Label
    /// </summary>
    private void IsShowLabelTips()
    {
        // Activates the label's parent only if it is hidden; Start hides it and each countdown
        // hides it again when it ends.
        if (!label.transform.parent.gameObject.activeSelf)
        {
            label.transform.parent.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        //检测石转金游戏中时间是否变化用
        if (isStoneToGoldInGame)
        {
            // If distance is still 0 it is recorded again each frame. The check then means
            // distance − start > stoneToGoldIDInGame × 0.382. For example, with a start of 100 and
            // a value of 50, the effect ends once distance passes 119.1.
            if (currentDis == 0)
            {
                //第一次获取石转金状态时，记录第一次的距离
                currentDis = UserInfos.GetInstance().distance;
            }
            //如果大于道具计算的距离，结束游戏中的石转金状态
            if (UserInfos.GetInstance().distance / 0.382f > GameBuff.GetInstance().stoneToGoldIDInGame + currentDis / 0.382f)
            {
                GameBuff.GetInstance().stoneToGoldInGame = false;  //释放道具结束后，重置检测

                //结束石转金效果
                carScript.IsOpenStoneToGold(false);
                CarConfig.GetInstance().isLast = false;
                isStoneToGoldInGame = false;
                CarConfig.GetInstance().isStoneToGoldIng = false;
                currentDis = 0;
            }
        }

        // Only counts down the shared fly timer; the flying itself is started by
        // CarControlor.FlyModel from AwardPropInGame.
        if (isFlyCarInGame)
        {
            GameBuff.GetInstance().flyCarTimeInGame -= Time.deltaTime;
            if (GameBuff.GetInstance().flyCarTimeInGame <= 0)
            {
                // 使用超级小翅膀结束
                isFlyCarInGame = false;

            }
        }

        //关闭磁铁的操作
        if (isMagnetInGame)
        {
            // When the time runs out, the car's magnet is turned off and cellectObject, which was
            // disabled when the magnet started, is enabled again.
            GameBuff.GetInstance().magnetTimeInGame -= Time.deltaTime;
            if (GameBuff.GetInstance().magnetTimeInGame <= 0)
            {
                //关闭吸引器执行
                GameBuff.GetInstance().magnetInGame = false;

                carScript.IsOpenMagnetStatus(false);
                carScript.cellectObject.enabled = true;
                isMagnetInGame = false;
                CarConfig.GetInstance().isReleaseMagnetIng = false;
            }
        }

        if (isSuperInGame)
        {
            GameBuff.GetInstance().superTimeInGame -= Time.deltaTime;
            if (GameBuff.GetInstance().superTimeInGame <= 0)
            {
                GameBuff.GetInstance().superInGame = false;
                carScript.IsOpenSuperStatus(false);
                isSuperInGame = false;
                CarConfig.GetInstance().isReleaseSuperIng = false;
            }
        }

        #region 关于标签显示计时器

        // Each label timer hides the same shared label when it ends, even if another label buff is
        // still counting.
        if (isCarSkillFlyCar)
        {
            SkillConfig.GetInstance().carSkill_FlyCarTime -= Time.deltaTime;
            if (SkillConfig.GetInstance().carSkill_FlyCarTime <= 0)
            {
                label.transform.parent.gameObject.SetActive(false);
                this.isCarSkillFlyCar = false;
            }
        }

        if (isStartGameFlyCarBuff)
        {
            GameBuff.GetInstance().startGameFlyCarTimeByProp -= Time.deltaTime;
            if (GameBuff.GetInstance().startGameFlyCarTimeByProp <= 0)
            {
                label.transform.parent.gameObject.SetActive(false);
                this.isStartGameFlyCarBuff = false;
            }
        }

        if (isDeathFlyCarBuff)
        {
            GameBuff.GetInstance().deathFlyCarTimeByProp -= Time.deltaTime;

            if (GameBuff.GetInstance().deathFlyCarTimeByProp <= 0)
            {
                label.transform.parent.gameObject.SetActive(false);
                this.isDeathFlyCarBuff = false;
            }
        }

        if (isSuperFlyCarBuff)
        {
            GameBuff.GetInstance().superFlyCarTimeByProp -= Time.deltaTime;


            if (GameBuff.GetInstance().superFlyCarTimeByProp <= 0)
            {
                label.transform.parent.gameObject.SetActive(false);
                this.isSuperFlyCarBuff = false;
            }
        }

        if (isFinialFlyCarBuff)
        {
            GameBuff.GetInstance().finialFlyCarTimeByProp -= Time.deltaTime;

            if (GameBuff.GetInstance().finialFlyCarTimeByProp <= 0)
            {
                label.transform.parent.gameObject.SetActive(false);
                this.isFinialFlyCarBuff = false;
            }
        }

        #endregion
    }

    #region 结束游戏时,调用的外部方法
    /// <summary>
    /// Ends the magnet by zeroing its timer and flags. Unlike the Update path, this does not enable
    /// carScript.cellectObject again.
    /// </summary>
    public void CloseMagnetByPropInGame()
    {
        GameBuff.GetInstance().magnetTimeInGame = 0;
        GameBuff.GetInstance().magnetInGame = false;

        carScript.IsOpenMagnetStatus(false);
        isMagnetInGame = false;
        CarConfig.GetInstance().isReleaseMagnetIng = false;
    }

    /// <summary>
    /// Ends super mode at once; it does the same as the Update path when superTimeInGame reaches 0.
    /// </summary>
    public void CloseSuperByPropInGame()
    {
        GameBuff.GetInstance().superTimeInGame = 0;
        GameBuff.GetInstance().superInGame = false;

        carScript.IsOpenSuperStatus(false);
        isSuperInGame = false;
        CarConfig.GetInstance().isReleaseSuperIng = false;
    }
    #endregion
}
