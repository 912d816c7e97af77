/*
 * Runs the in-game pause popup. The exit and restart buttons each spawn a confirmation prefab
 * under the popup, restore background volumes and play a click sound. The restart prefab is also
 * given a callback that sends a give-up request carrying the current buff states. When the give-up
 * notification arrives, singleton game state is reset, the player and popup are destroyed, and the
 * Main scene is loaded. A separate notification after used props are deleted refreshes buff
 * counts. ShowPlayerProp rebuilds the owned driver, car, wheel and buff collections from a
 * temporary prop list, then pushes buff ownership into GameBuff.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// GamePausePopMediator
/// </summary>
public class GamePausePopMediator : BaseMediator
{
    public static new string NAME = "GamePausePopMediator";

    public GamePausePopMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        // Both buttons are wired here, so the view's exit and restart fields must be set before
        // this mediator is constructed.
        UIEventListener.Get(GetGamePausePop().exit.gameObject).onClick = ExitHandler;
        UIEventListener.Get(GetGamePausePop().restart.gameObject).onClick = onRestart;
    }


    /// <summary>
    /// 获取GamePausePop
    /// </summary>
    /// <returns>GamePausePop</returns>
    public GamePausePop GetGamePausePop()
    {
        return ViewComponent as GamePausePop;
    }

    #region cover pureMVC methods

    /// <summary>
    /// 监听的广播消息
    /// <returns>
    ///  List<string> 
    /// </returns>
    public override IList<string> ListNotificationInterests()
    {
        // Handlers are kept in the base class's HandlerFun table; returning its keys makes the
        // interest list match the two registrations above.
        AddToHandlerFunList(FinishGameNotification.DeleteUsedProp, BackToMain);
        AddToHandlerFunList(GameNotification.GiveUpGame, GiveUpGame);
        return new List<string>(HandlerFun.Keys);
    }

    #endregion

    #region private methods


    /// <summary>
    /// 处理ExitAlert
    /// </summary>
    /// <param name="gb"></param>
    void ExitHandler(GameObject gb)
    {
        System.GC.Collect();
        ResumeBgMusic();
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GameObject prefabA = ResManager.Load("Prefab/QuitGame/ExitGame");
        GameObject ga = NGUITools.AddChild(this.GetGamePausePop().gameObject, prefabA);
        // The layer is set on the spawned root and its direct children only; deeper descendants
        // keep the prefab's own layer.
        ga.layer = LayerMask.NameToLayer("UILayer");
        for (int i = 0; i < ga.transform.childCount; ++i)
        {
            ga.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("UILayer");
        }
    }

    void onRestart(GameObject ob)
    {
        System.GC.Collect();
        GameObject prefabA = NGUITools.AddChild(this.GetGamePausePop().gameObject, ResManager.Load("Prefab/QuitGame/RestartGame"));
        ResumeBgMusic();
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        prefabA.layer = LayerMask.NameToLayer("UILayer");
        for (int i = 0; i < prefabA.transform.childCount; ++i)
        {
            prefabA.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("UILayer");
        }
        // The restart prefab only calls back into RestartGameNow, which sends the request.
        // Teardown and the scene change happen in GiveUpGame, which runs on
        // GameNotification.GiveUpGame.
        RestartGame restartComp = prefabA.GetComponent<RestartGame>();
        restartComp.restartCurrentGame = RestartGameNow;
    }

    //重新启动游戏
    private void RestartGameNow()
    {
        UserInfos.GetInstance().isRestartGame = true;
        GiveUpGameRequest request = new GiveUpGameRequest();
        // Each entry maps a fixed prop id to the matching GameBuff state byte, so the request
        // reports all six buff states at the moment of restart.
        request.propDictionary = new Dictionary<int, byte>();
        request.propDictionary.Add(40004, GameBuff.GetInstance().startGameFlyCarState);
        request.propDictionary.Add(40005, GameBuff.GetInstance().deathFlyCarState);
        request.propDictionary.Add(40006, GameBuff.GetInstance().superProtectState);
        request.propDictionary.Add(40007, GameBuff.GetInstance().superFlyCarState);
        request.propDictionary.Add(40008, GameBuff.GetInstance().finialFlyCarState);
        request.propDictionary.Add(40009, GameBuff.GetInstance().anotherPlayerState);
        SendNotification(GiveUpGameCommand.Name, request);
        UserInfos.GetInstance().isPause = false;
    }
    //恢复背景音乐和音效
    void ResumeBgMusic()
    {
        // Each volume is raised to 10 only if its on flag is set; a switched-off channel keeps its
        // current volume.
        if (AudioMngr.GetInstance().bgMusicON)
        {
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 10);
        }
        if (AudioMngr.GetInstance().bgEffectON)
        {
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 10);
        }
    }
    /// <summary>
    /// 放弃游戏
    /// </summary>
    /// <param name="ob">Ob.</param>
    void GiveUpGame(object ob)
    {
        // Resets game state across UserInfos, CarConfig, TempValue and the boss objects before
        // anything is destroyed, so the Main scene starts from defaults.
        UserInfos.GetInstance().ClearClifflandList(); //退出游戏的时候清空上次缓存的地形数组
        UserInfos.GetInstance().isClickReturnBtnWhenGaming = false; //不包含点击了返回键又继续游戏
        GameBoss.GetInstant().Clean();
        CarConfig.GetInstance().awardLevel = false;//是否显示等级UI
        UserInfos.GetInstance().isBossFlagDropCliff = false;//boss标志砸到悬崖
        TempValue.GetInstance().bossWarningShow = 11;//boss来的时候的提示已经播放过，不需要提示
        CarConfig.GetInstance().targetSpeedX = 0f;
        CarConfig.GetInstance().isStopJump = false;
        TempValue.GetInstance().isWaitingAfterCliff = false;
        CarConfig.GetInstance().isFlying = false;
        UserInfos.GetInstance().isBossCovered = false; //boss是否已经被盖住
        TempValue.GetInstance().gameOver = false;//程序中绘制的变量
        TempValue.GetInstance().willOver = false;//程序中绘制的变量

        // The popup is passed as the notification body, and it is destroyed only later in this
        // method.
        SendNotification(GameNotification.HideLuckyEggMsg, this.GetGamePausePop());

        NewLandParseXML.index = 0;  //第一块地形显示的ｘｍｌ中超始标号
        UserInfos.GetInstance().CleadOnceUserInfo();
        CarConfig.GetInstance().CleanThroughMidScene();  //  继续游戏时候将某个道具失效（某个时候继续游戏判断道具是否失效）
        TempValue.GetInstance().SetDefaultValue();

        // removePopupComponent runs on the popup before its GameObject is destroyed.
        // Object.Destroy defers removal to the end of the frame, so the rest of this method still
        // runs.
        GameUtils.removePopupComponent(this.GetGamePausePop().gameObject);
        Object.Destroy(GameObject.FindGameObjectWithTag("Player"));
        Object.Destroy(this.GetGamePausePop().gameObject);
        System.GC.Collect();        
        UserInfos.GetInstance().buyedDriverEquipment.Clear();
        UserInfos.GetInstance().buyedCarEquipment.Clear();       
        GameBuff.GetInstance().CleanBuffStatus();
        CarConfig.GetInstance().CleanUsedPropTimes();
        SkillConfig.GetInstance().CleanFlyAndRelifeTimes();
        SkillConfig.GetInstance().Clean();
        // The scene change comes last, after every singleton cleanup, so the Main scene reads the
        // reset values.
        ChangeScene.GetInstance().Next("Main");
    }

    void BackToMain(object ob)
    {
        PropChangeResponse response = ob as PropChangeResponse;
        // On any other status, nothing is refreshed or cleared.
        if (response.status == (int)ResponseStatus.RESULT_SUCCESS)
        {
            for (int i = 0; i < response.resultList.Count; i++)
            {
                // Each result becomes a PlayerPropVO with isEquiped and grade fixed at 1; only
                // propId and count come from the response.
                PlayerPropVO property = new PlayerPropVO();
                property.propId = response.resultList[i].propId;


                property.count = response.resultList[i].count;
                property.isEquiped = 1;
                property.grade = 1;
                UserInfos.GetInstance().FinishGameRefreshBuffNum(property);
            }
            // The usage counters are cleared once, after the loop, not once per prop.
            CarConfig.GetInstance().CleanUsedPropTimes();
			CarConfig.GetInstance().CleanThroughMidScene();
			BossConfig.GetInstant().CleanBossSpeed();
			TempValue.GetInstance().SetDefaultValue();          						
        }        
    }

    /// <summary>
    /// 显示ＵＩ上的装备和购买的Ｂｕｆｆ
    /// </summary>

    public void ShowPlayerProp()
    {
        int propId;
        int propType;
        int isEquiped;
        int propCount = 0;
        // All seven collections are cleared first, so the loop rebuilds them from tempPlayerPropVO
        // alone.
        UserInfos.GetInstance().buffDictId.Clear();
        UserInfos.GetInstance().driverCount.Clear();
        UserInfos.GetInstance().carCount.Clear();
        UserInfos.GetInstance().wheelCount.Clear();
        UserInfos.GetInstance().buyedDriverEquipment.Clear();
        UserInfos.GetInstance().buyedCarEquipment.Clear();
        UserInfos.GetInstance().buyedWheelEquipment.Clear();

        for (int i = 0; i < UserInfos.GetInstance().tempPlayerPropVO.Count; i++)//角色，车体，轮子，Buffer道具等
        {
            PlayerPropVO propVO = UserInfos.GetInstance().tempPlayerPropVO[i];
            propId = propVO.propId;
            // The prop type comes from the parsed prop data looked up by id, not from the player's
            // record.
            Prop prop = NewPropParseXML.GetPropById(propId);
            propType = (int)prop.propType;

            isEquiped = (int)propVO.isEquiped;
            propCount = (int)propVO.count;

            // For types 1 to 3 (driver, car and wheel), the prop is added to its owned list. When
            // equipped, it also becomes the current id and sets a config value from prop.value.
            // Type 4 goes to MainStartAddBuyedBuff, and any other type is ignored.
            switch (propType)
            {
                case 1:
                    {
                        UserInfos.GetInstance().AddDriverEquip(propId);
                        UserInfos.GetInstance().buyedDriverEquipment.Add(prop);
                        if (isEquiped == 1)
                        {
                            UserInfos.GetInstance().driverNowPropId = propId;
                            CarConfig.GetInstance().playerProp_flyTime = prop.value; //每购买一个角色道具提示的飞行时间不变
                        }
                        break;
                    }
                case 2:
                    {
                        UserInfos.GetInstance().AddCarEquip(propId);
                        UserInfos.GetInstance().buyedCarEquipment.Add(prop);
                        if (isEquiped == 1)
                        {
                            UserInfos.GetInstance().carNowPropId = propId;
                            CarConfig.GetInstance().reduceCarProp_pauseTime = prop.value;
                        }
                        break;
                    }
                case 3:
                    {
                        UserInfos.GetInstance().AddWheelEquip(propId);
                        UserInfos.GetInstance().buyedWheelEquipment.Add(prop);
                        if (isEquiped == 1)
                        {
                            UserInfos.GetInstance().wheelNowPropId = propId;
                            CarConfig.GetInstance().reduceWheelProp_pauseTime = prop.value;
                        }
                        break;
                    }
                case 4:
                    {
                        UserInfos.GetInstance().MainStartAddBuyedBuff(propVO);
                        break;
                    }
            }
        }

        // Only driverCount and carCount are passed to OrderBuyedEquip; wheelCount is not.
        UserInfos.GetInstance().OrderBuyedEquip(UserInfos.GetInstance().driverCount);
        UserInfos.GetInstance().OrderBuyedEquip(UserInfos.GetInstance().carCount);
        // This runs last because it reads buffDictId, which was cleared at the start of this
        // method and refilled by the loop.
        ShowBuffEquipment();
    }




    public void ShowBuffEquipment()
    {
        // Calls BoughtGameBuff once per buffDictId key, passing true for a non-zero value and
        // false for zero: an entry with value 2 gives true, one with value 0 gives false.
        Dictionary<int, int> hh = UserInfos.GetInstance().buffDictId;
        // Looping over a copied key list instead of the dictionary means changes to buffDictId
        // during BoughtGameBuff don't invalidate the loop.
        List<int> key = new List<int>(hh.Keys);
        for (int i = 0; i < key.Count; i++)
        {
            if (hh[key[i]] != 0)
            {
                GameBuff.GetInstance().BoughtGameBuff(key[i], true);
            }
            else
            {
                GameBuff.GetInstance().BoughtGameBuff(key[i], false);
            }
        }
    }


    #endregion
}
