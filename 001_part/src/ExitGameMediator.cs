/*
 * Mediator behind the confirm-quit dialog of a running round. The no button unpauses and closes
 * the dialog. The yes button restores background volumes and sends GiveUpGameCommand with the
 * states of six buff props. On GameNotification.GiveUpGame it resets the singletons holding
 * per-round state, destroys the player and loads the Main scene. On
 * FinishGameNotification.DeleteUsedProp it copies the returned prop counts into UserInfos and
 * clears the buff and round data.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exit game mediator.退出当前小局游戏中介者
/// </summary>
public class ExitGameMediator : BaseMediator
{
	public static new string NAME = "ExitGameMediator";
	
	/// <summary>
	/// The view's no and yes sprites must already be set, which ExitGame.Awake does before its
	/// Start creates this mediator.
	/// </summary>
	public ExitGameMediator (string mediatorName,object viewComponent) : base(mediatorName, viewComponent)
	{
        UIEventListener.Get(GetExitGame().no.gameObject).onClick = ReturnGame;
        UIEventListener.Get(GetExitGame().yes.gameObject).onClick = ExitCurrentGame;
	}
	
	public ExitGame GetExitGame()
    {
		return ViewComponent as ExitGame;
	}

    /// <summary>
    /// Each notification is paired with its handler through AddToHandlerFunList, and the table's
    /// keys are returned as this mediator's interests.
    /// </summary>
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(FinishGameNotification.DeleteUsedProp, BackToMain);
        AddToHandlerFunList(GameNotification.GiveUpGame, GiveUpGame);

        return new List<string>(HandlerFun.Keys);
    }
    //继续原平局游戏
    void ReturnGame(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // The dialog's state is unpaused through UserInfos.isPause before the dialog destroys
        // itself.
        UserInfos.GetInstance().isPause = false;
        //释放不用的资源
        GC.Collect();

        GetExitGame().DestroySelf();
    }
    //退出当前小局游戏
    void ExitCurrentGame(GameObject ob)
    {
        ResumeBgMusic();
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GiveUpGameRequest vo = new GiveUpGameRequest();
        // Six fixed prop ids, each paired with one GameBuff state byte, go to the server with the
        // give-up request.
        vo.propDictionary = new Dictionary<int, byte>();
        vo.propDictionary.Add(40004, GameBuff.GetInstance().startGameFlyCarState);
        vo.propDictionary.Add(40005, GameBuff.GetInstance().deathFlyCarState);
        vo.propDictionary.Add(40006, GameBuff.GetInstance().superProtectState);
        vo.propDictionary.Add(40007, GameBuff.GetInstance().superFlyCarState);
        vo.propDictionary.Add(40008, GameBuff.GetInstance().finialFlyCarState);
        vo.propDictionary.Add(40009, GameBuff.GetInstance().anotherPlayerState);

        // The dialog stays open here. The reset and the scene change are in GiveUpGame, which runs
        // only on the GameNotification.GiveUpGame notification.
        SendNotification(GiveUpGameCommand.Name, vo);
    }
    //放弃本局，执行的操作
    void GiveUpGame(object ob)
    {
        // Resets round state across CarConfig, UserInfos, TempValue, GameBuff, SkillConfig and the
        // boss and PK singletons, then leaves for Main. The notification body is ignored.
        UserInfos.GetInstance().isClickReturnBtnWhenGaming = false;

        CarConfig.GetInstance().awardLevel = false;
        //清掉场记录的boss
        GameBoss.GetInstant().Clean();
        CarConfig.GetInstance().targetSpeedX = 0;
        UserInfos.GetInstance().isBossFlagDropCliff = false;
        TempValue.GetInstance().bossWarningShow = 11;
        CarConfig.GetInstance().isStopJump = false;
        TempValue.GetInstance().isWaitingAfterCliff = false;
        CarConfig.GetInstance().isFlying = false;
        UserInfos.GetInstance().isBossCovered = false;
        TempValue.GetInstance().gameOver = false;
        TempValue.GetInstance().willOver = false;
        UserInfos.GetInstance().SetDeafultEquipment();
        UserInfos.GetInstance().isPause = false;
        UserInfos.GetInstance().CleadOnceUserInfo();
        CarConfig.GetInstance().CleanThroughMidScene();
        TempValue.GetInstance().SetDefaultValue();
        NewLandParseXML.index = 0;
        TempValue.GetInstance().isGamePause = true;
        GameTimeManage.GetInstance().Resume();
        // Both helpers leave PKContent.isPK and acceptFriendPk false.
        IsGiveUpPK();
        IsGiveUpAcceptFriendPk();
        //释放玩家对象
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        //释放不用的资源
        GC.Collect();

        // The bought driver and car equipment lists are emptied, so the next round starts without
        // them.
        UserInfos.GetInstance().buyedDriverEquipment.Clear();
        UserInfos.GetInstance().buyedCarEquipment.Clear();

        //停掉警示音
        AudioMngr.GetInstance().StopWarningEffect();
        
        //清掉，每次小局游戏车里最多种类的道具次数
        CarConfig.GetInstance().CleanUsedPropTimes();

        //清掉场记录的所有关于buff的状态
        GameBuff.GetInstance().CleanBuffStatus();

        SkillConfig.GetInstance().Clean();

        ChangeScene.GetInstance().Next("Main");
    }
    //判断是否退出了PK
    void IsGiveUpPK()
    {
        if (PKContent.GetInstance().isPK)
        {
            PKContent.GetInstance().isPK = false;
        }
    }

    void IsGiveUpAcceptFriendPk()
    {
        if (PKContent.GetInstance().acceptFriendPk)
        {
            PKContent.GetInstance().acceptFriendPk = false;
        }
    }
    
    //恢复不是背景音乐的所有声音
    void ResumeBgMusic()
    {
        // Each channel is set to volume 10 only if its on-flag is set; a channel switched off is
        // left as it is.
        if (AudioMngr.GetInstance().bgMusicON)
        {
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 10);
        }

        if (AudioMngr.GetInstance().bgEffectON)
        {
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 10);
        }
    }

    void BackToMain(object ob)
    {
        // Acts only on RESULT_SUCCESS; any other status leaves every count and buff state
        // untouched.
        PropChangeResponse vo = ob as PropChangeResponse;
        if (vo.status == (int)ResponseStatus.RESULT_SUCCESS)
        {
            for (int i = 0; i < vo.resultList.Count; i++)
            {
                // isEquiped and grade are fixed at 1 for every entry; only propId and count come
                // from the response.
                PlayerPropVO tempPlayerPropVO = new PlayerPropVO();
                tempPlayerPropVO.propId = vo.resultList[i].propId;
                tempPlayerPropVO.count = vo.resultList[i].count;
                tempPlayerPropVO.isEquiped = 1;
                tempPlayerPropVO.grade = 1;
                UserInfos.GetInstance().FinishGameRefreshBuffNum(tempPlayerPropVO);
            }

            // The shop refresh is sent with the dialog as body, before the buff state and round
            // data below are cleared.
            SendNotification(GetMainViewNotification.RefreshShopListBuffCount, GetExitGame());
            //清掉场记录的所有关于buff的状态
            GameBuff.GetInstance().CleanBuffStatus();
            //清掉，每次小局游戏车里最多种类的道具次数
            CarConfig.GetInstance().CleanUsedPropTimes();

            CarConfig.GetInstance().CleanThroughMidScene();

            BossConfig.GetInstant().CleanBossSpeed();

            TempValue.GetInstance().SetDefaultValue();
        }
    }
}
