/*
 * Shows a prop pickup that is collected during a run and applies its effect to the player's car.
 * Awake fills the sprite slot, then a caller passes a prop name to SetPropAttribute, which loads
 * the icon, maps the name to a numeric prop id and applies that prop's first skill value.
 * ReleasePropFunction switches on the same id. For each prop it checks a busy flag in CarConfig,
 * sets the matching GameBuff flag and calls into CarControlor. Those busy flags are set and later
 * cleared by ExtraProp. Every 30th frame Update checks whether the pickup has fallen behind the
 * camera and destroys it, together with any guide tip it created.
 */
using UnityEngine;

public class AwardPropInGame : MonoBehaviour
{
    /// <summary>
    /// Filled in Init from GetCommponent slot 0, which replaces any Inspector value;
    /// SetPropAttribute writes its sprite, so it must be called after Awake.
    /// </summary>
    public SpriteRenderer sprites;

    /// <summary>
    /// Stays 0 until SetPropId matches one of its five names; ReleasePropFunction switches on this
    /// value.
    /// </summary>
    private int propId;
    private new string name;
    private CarControlor carControlor;
    private string currentPropName;
    /// <summary>
    /// Holds the guide tip made by ShowGuideTips, so DestroySelf can remove it before removing the
    /// pickup.
    /// </summary>
    private GameObject gameTip;

    public AwardPropInGame()
    {

    }

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getCommponentTool = GetComponent<GetCommponent>();
        sprites = getCommponentTool.GetDefaultGB<SpriteRenderer>(0);
    }

    private void Start()
    {
        // Found by the "Player" tag; ReleasePropFunction looks it up again if it runs before
        // Start.
        carControlor = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
    }

    /// <summary>
    /// For example, "magnet" loads "GameProp/Extra/magnet", stores "magnet" for ShowGuideTips and
    /// sets propId to 40012.
    /// </summary>
    public void SetPropAttribute(string spriteName)
    {
        sprites.sprite = Resources.Load<Sprite>("GameProp/Extra/" + spriteName);
        currentPropName = spriteName;
        SetPropId(spriteName);
    }

    /// <summary>
    /// 设置游戏中的道具 搜集物 ID
    /// </summary>
    /// <param name="spriteName"></param>
    private void SetPropId(string spriteName)
    {
        // A name that matches no case leaves propId at its previous value, and the skill lookup
        // below still runs with that id.
        switch (spriteName)
        {
            //石转金
            case "stoneToGold":
                this.propId = 40010;
                break;
            //飞车
            case "flyCar":
                this.propId = 40011;
                break;
            //磁铁
            case "magnet":
                this.propId = 40012;
                break;
            //超级
            case "super":
                this.propId = 40013;
                break;
            //护盾
            case "protect":
                this.propId = 40014;
                break;
        }

        // Looks up the prop record by id and applies the first entry of its skillIds, so the
        // record must have at least one skill id.
        new SkillEffectFactory().SetEffectValueInGame(NewPropParseXML.GetPropById(propId).skillIds[0]);
    }

    public int GetPropId()
    {
        return this.propId;
    }

    public void ReleasePropFunction()
    {
        if (carControlor == null)
        {
            carControlor = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();
        }

        // Counted before the switch, so a prop use is recorded even when its effect is skipped
        // because the same effect is already running.
        TaskConfig.GetInstance().SetTaskDict((int)TaskAttrEnum.USE_PROP, 1);
        switch (propId)
        {
            //石转金
            case 40010:
                // These CarConfig busy flags are set by ExtraProp.CheckExtraPropStatus and cleared
                // when its timers or distance checks end, so a second pickup does not restart an
                // effect that is already active.
                if (CarConfig.GetInstance().isStoneToGoldIng) { break; }
                GameBuff.GetInstance().stoneToGoldInGame = true;

                //石头变金币道具音效
                AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_stoneToGold");

                carControlor.IsOpenStoneToGold(true);
                break;
            //飞车（目前是超级喷气背包）
            case 40011:
                if (CarConfig.GetInstance().isFlying) { break; }
                TaskConfig.GetInstance().SetTaskDict((int)TaskAttrEnum.FLY, 1);
                // Flying lasts flyCarTimeInGame, the same GameBuff value that ExtraProp.Update
                // counts down, and the FLY task is counted only when flying actually starts.
                carControlor.FlyModel(GameBuff.GetInstance().flyCarTimeInGame, true);
                break;
            //磁铁
            case 40012:
                if (CarConfig.GetInstance().isReleaseMagnetIng) { break; }
                GameBuff.GetInstance().magnetInGame = true;

                //吸铁石道具音效
                AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_magnet");

                //开启磁铁关闭碰撞条件  修改为直接吸取
                carControlor.IsOpenMagnetStatus(true);
                break;
            //超级模式
            case 40013:
                if (CarConfig.GetInstance().isReleaseSuperIng) { break; }
                GameBuff.GetInstance().superInGame = true;

                AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_super");

                carControlor.IsOpenSuperStatus(true);
                break;
            //护盾
            case 40014:
                if (CarConfig.GetInstance().isProtecting) { break; }
                GameBuff.GetInstance().protectInGame = true;

                //护盾存在游戏中拾取时的音效
                AudioMngr.GetInstance().PlaypropEffect("GameEffect/prop_protect");

                carControlor.OpenProtectStatusInGame();
                break;
        }
    }

    private void Update()
    {
        // Checks only every 30th frame, so an off-screen pickup can live up to 29 extra frames.
        if (Time.frameCount % 30 == 0)
        {
            if (CheckIsDestroy())
            {
                DestroySelf();
            }
        }
    }

    /// <summary>
    /// 显示装备的道具作用提示
    /// </summary>
    public void ShowGuideTips()
    {
        // Each of the five prop names shows its tip only while its GameGuideManage counter is 0,
        // and the counter is then raised, so each tip appears once per counter reset.
        switch (currentPropName)
        {
            case "stoneToGold":
                if (GameGuideManage.GetInstance().guide_StonetoGoldProp == 0)
                {

                    //创建怪物提示模板
                    gameTip = NGUITools.AddToChild(this.gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);

                    //设置提示摆放的位置
                    gameTip.transform.localPosition = new Vector3(0, 1.5f, 10);

                    //提取脚本编辑显示内容
                    GameMonsterTip sms = gameTip.GetComponent<GameMonsterTip>();
                    sms.SetContent("我可以将普通玉米变成彩色玉米");

                    //置为1后，玩家再次遇见怪物时不会在显示提示信息
                    GameGuideManage.GetInstance().guide_StonetoGoldProp++;
                }
                break;
            case "flyCar":
                if (GameGuideManage.GetInstance().guide_FlyProp == 0)
                {
                    //创建怪物提示模板
                    gameTip = NGUITools.AddToChild(this.gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);

                    //设置提示摆放的位置
                    gameTip.transform.localPosition = new Vector3(0, 1.5f, 10);

                    //提取脚本编辑显示内容
                    GameMonsterTip sms = gameTip.GetComponent<GameMonsterTip>();
                    sms.SetContent("我可以让你进入“飞车”状态");

                    //置为1后，玩家再次遇见怪物时不会在显示提示信息
                    GameGuideManage.GetInstance().guide_FlyProp++;
                }
                break;
            case "magnet":
                if (GameGuideManage.GetInstance().guide_MagnetProp == 0)
                {
                    //创建怪物提示模板
                    gameTip = NGUITools.AddToChild(this.gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);

                    //设置提示摆放的位置
                    gameTip.transform.localPosition = new Vector3(0, 1.5f, 10);

                    //提取脚本编辑显示内容
                    GameMonsterTip sms = gameTip.GetComponent<GameMonsterTip>();
                    sms.SetContent("我会自动进行全屏收集");

                    //置为1后，玩家再次遇见怪物时不会在显示提示信息
                    GameGuideManage.GetInstance().guide_MagnetProp++;
                }
                break;
            case "super":
                if (GameGuideManage.GetInstance().guide_SuperProp == 0)
                {
                    //创建怪物提示模板
                    gameTip = NGUITools.AddToChild(this.gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);

                    //设置提示摆放的位置
                    gameTip.transform.localPosition = new Vector3(0, 1.5f, 10);

                    //提取脚本编辑显示内容
                    GameMonsterTip sms = gameTip.GetComponent<GameMonsterTip>();
                    sms.SetContent("我可以召唤太阳摧毁沿途敌物障碍");

                    //置为1后，玩家再次遇见怪物时不会在显示提示信息
                    GameGuideManage.GetInstance().guide_SuperProp++;
                }
                break;
            case "protect":
                if (GameGuideManage.GetInstance().guide_ProtectProp == 0)
                {
                    //创建怪物提示模板
                    gameTip = NGUITools.AddToChild(this.gameObject, Instantiate(Resources.Load("Prefab/GameTip/GameTips")) as GameObject);

                    //设置提示摆放的位置
                    gameTip.transform.localPosition = new Vector3(0, 1.5f, 10);

                    //提取脚本编辑显示内容
                    GameMonsterTip sms = gameTip.GetComponent<GameMonsterTip>();
                    sms.SetContent("我是一层保护罩");

                    //置为1后，玩家再次遇见怪物时不会在显示提示信息
                    GameGuideManage.GetInstance().guide_ProtectProp++;
                }
                break;
        }
    }

    private bool CheckIsDestroy()
    {
        // True once the pickup is more than 20 units left of the main camera on x, for example
        // pickup x 5 and camera x 30 gives -25 < -20.
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    /// <summary>
    /// Called from Update and also public, so outside code can remove a pickup early.
    /// </summary>
    public void DestroySelf()
    {
        //要先销毁生成物体的子物体，否在子物体会找不到自己的父物体
        if (gameTip != null)
            Destroy(gameTip);

        //重置清空
        transform.position = Vector3.zero;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        //销毁自己
        Destroy(gameObject);
    }
}
