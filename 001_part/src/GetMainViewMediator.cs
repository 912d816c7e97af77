/*
 * Loads the player's account data and then moves to the Main scene. A click on the main view's
 * button sends GetMainViewCommand with the view. A GetMainViewResponse arriving under GetMainView
 * is copied piece by piece into UserInfos, CarConfig, SkillConfig, GuidePayManage and TaskConfig.
 * The scene change runs only after every piece is stored. Separately, the constructor sends
 * SignInCommand, and a SignInResponse arriving under MainSignInView updates the sign-in fields and
 * may open the sign-in panel.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections;

/// <summary>
/// 请求成功回调
/// </summary>
public class GetMainViewMediator : BaseMediator
{
    public static new string NAME = "GetMainViewMediator";

    /// <summary>
    /// The sign-in request goes out as soon as the mediator is built, before any click.
    /// </summary>
    public GetMainViewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        #region Listen Event
        UIEventListener.Get(GetMainView().mainViewBtn.gameObject).onClick = MainClickHandler;
        this.SendNotification(SignInCommand.Name);
        #endregion

    }

    public GetMainView GetMainView()
    {
        return (GetMainView)ViewComponent;
    }

    /// <summary>
    /// The two names returned are the ones paired with handlers just above, taken from HandlerFun's
    /// keys.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(EquipmentsNotification.MainSignInView, GetMainSignInHandler);
        AddToHandlerFunList(GetMainViewNotification.GetMainView, GetPlayerMainSceneInfos);
        return new List<string>(HandlerFun.Keys);
    }

    private void MainClickHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        SendNotification(GetMainViewCommand.Name, GetMainView());
    }

    /// <summary>
    /// GoToMainScene is called last so the scene loads with all response data already stored.
    /// GetPlayerPetList also depends on the pet list it sets before recomputing pet values.
    /// </summary>
    private void GetPlayerMainSceneInfos(object value)
    {
        GetMainViewResponse result = (GetMainViewResponse)value;
        GetPlayerRankList(result);
        GetPlayerAllPropList(result);
        GetPlayerHasSkill(result);
        GetPlayerFriendsList(result);
        GetPlayerMailList(result);

        GetPlayerAchievementList(result);
        GetPlayerPetList(result);
        GetPlayerGiftBag(result);
        GetPlayerTask(result);
        GoToMainScene();
    }

    private void GetPlayerRankList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().tempResultList = result.resultList;
    }

    private void GetPlayerAllPropList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().tempPlayerPropVO = result.allPropList;
    }

    /// <summary>
    /// Each server skill entry maps a skill id to its level. Ids 1 to 3 read the skill's value from
    /// NewSkillParseXml at that level and write it into CarConfig. Id 4 stores the level itself as
    /// attractCornLevel, and any other id is only logged.
    /// </summary>
    private void GetPlayerHasSkill(GetMainViewResponse result)
    {
        var keys = result.skillListResponse.Keys;
        foreach (var item in result.skillListResponse)
        {

            switch (item.Key)
            {
                case 1:
                    UserInfos.GetInstance().driverSkillId = item.Key;
                    UserInfos.GetInstance().driverLevelSever = item.Value;

                    Skill cc = NewSkillParseXml.GetSkill(item.Key, item.Value);
                    CarConfig.GetInstance().playerSkill_flyTime = cc.value;
                    break;
                case 2:
                    UserInfos.GetInstance().carSkillId = item.Key;
                    UserInfos.GetInstance().carLevelSever = item.Value;
                    Skill aa = NewSkillParseXml.GetSkill(item.Key, item.Value);
                    // The value is stored negated, so a skill value of 0.5 gives a pause time of
                    // -0.5.
                    CarConfig.GetInstance().reduceCarSkill_pauseTime = -aa.value;
                    break;
                case 3:
                    UserInfos.GetInstance().wheelSkillId = item.Key;
                    UserInfos.GetInstance().wheelLevelSever = item.Value;
                    Skill bb = NewSkillParseXml.GetSkill(item.Key, item.Value);
                    // Scaled by 0.01, so a value of 25 becomes 0.25.
                    CarConfig.GetInstance().reduceWheelSkill_pauseTime = bb.value * 0.01f;
                    break;
                case 4:
                    UserInfos.GetInstance().attractSkillId = item.Key;
                    UserInfos.GetInstance().attractLevelSever = item.Value;
                    CarConfig.GetInstance().attractCornLevel = item.Value;
                    break;
                default:
                    GLogger.Log("数据不存在");
                    break;
            }

        }
    }

    private void GetPlayerFriendsList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().friendsList = result.friendList;
    }

    private void GetPlayerMailList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().mailList = result.mailList;

    }

    /// <summary>
    /// The old list is emptied before the field is pointed at the response's list, which
    /// OrderBuyedAchievementEquip then orders.
    /// </summary>
    private void GetPlayerAchievementList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().achievementList.Clear();
        UserInfos.GetInstance().achievementList = result.achievementList;
        UserInfos.GetInstance().OrderBuyedAchievementEquip(UserInfos.GetInstance().achievementList);
    }

    /// <summary>
    /// The selected pet id is stored before UpdatePetProperty runs, because that method looks the
    /// id up in the list just assigned.
    /// </summary>
    private void GetPlayerPetList(GetMainViewResponse result)
    {
        UserInfos.GetInstance().buyPlayerPetList.Clear();
        UserInfos.GetInstance().buyPlayerPetList = result.playerPetList;
        UserInfos.GetInstance().PlayPetNowId = result.selectedPetId;

        UpdatePetProperty(UserInfos.GetInstance().PlayPetNowId);
    }

    private void GetPlayerGiftBag(GetMainViewResponse result)
    {
        // A firstBuy of 0 sets isPay false and any other value sets it true; the raw value is kept
        // as well.
        if (result.firstBuy == 0)
        {
            GuidePayManage.GetInstance().isPay = false;
        }
        else
        {
            GuidePayManage.GetInstance().isPay = true;
        }
        UserInfos.GetInstance().isFinishFirstBuyTopUpGiftBag = result.firstBuy;
        UserInfos.GetInstance().topUpGiftBagList = result.topUpGiftList;
        UserInfos.GetInstance().upgradeGiftBagList = result.upgradeGiftList;
        UserInfos.GetInstance().gameGiftBagList = result.gameGiftList;
        UserInfos.GetInstance().greatGiftBagList = result.greatGiftList;
        // Only the top-up, upgrade and game lists are passed to an ordering call; the great list
        // is stored as received.
        UserInfos.GetInstance().OrderTopUpGiftBagList(UserInfos.GetInstance().topUpGiftBagList);
        UserInfos.GetInstance().OrdeUpgradeGiftBagList(UserInfos.GetInstance().upgradeGiftBagList);
        UserInfos.GetInstance().OrderGameGiftBagList(UserInfos.GetInstance().gameGiftBagList);
    }

    private void GetPlayerTask(GetMainViewResponse result)
    {
        TaskConfig.GetInstance().currentTaskList = result.playerTaskList;
    }

    /// <summary>
    /// The body must be a SignInResponse. Its fields are stored first because ShowSignInView reads
    /// them.
    /// </summary>
    private void GetMainSignInHandler(object value)
    {
        SignInResponse signInResponse = (SignInResponse)value;

        UserInfos.GetInstance().signInMonth = signInResponse.month;
        UserInfos.GetInstance().signInDaysOfMonth = signInResponse.daysOfMonth;
        UserInfos.GetInstance().signInCount = signInResponse.signInCount;
        UserInfos.GetInstance().signInTodayState = signInResponse.todayState;
        UserInfos.GetInstance().signInFirstLogin = signInResponse.firstLogin;

        ShowSignInView();
    }

    private void ShowSignInView()
    {
        // The panel opens only when today's state is 0 and IsShowSiginIn is true; otherwise
        // nothing is shown.
        if (UserInfos.GetInstance().signInTodayState == 0 && UserInfos.GetInstance().IsShowSiginIn)
        {
            this.GetMainView().LoadSignIn();
        }
    }

    /// <summary>
    /// Gathers every skill of each bought pet whose id matches PetId, calls ResetPetProperty, then
    /// applies each skill scaled by 0.001, so a value of 1500 becomes 1.5. If no bought pet
    /// matches, only ResetPetProperty runs.
    /// </summary>
    private void UpdatePetProperty(int PetId)
    {
        int petLength = UserInfos.GetInstance().buyPlayerPetList.Count;

        System.Collections.Generic.List<SkillVO> tempPetList = new System.Collections.Generic.List<SkillVO>();

        for (int i = 0; i < petLength; i++)
        {
            if (UserInfos.GetInstance().buyPlayerPetList[i].petId == PetId)
            {
                System.Collections.Generic.List<int> Key = new System.Collections.Generic.List<int>(UserInfos.GetInstance().buyPlayerPetList[i].skillDict.Keys);

                for (int j = 0; j < Key.Count; j++)
                {
                    SkillVO tempSkillVo = new SkillVO();
                    tempSkillVo.PetSkillId = Key[j];
                    tempSkillVo.PetSkillValue = UserInfos.GetInstance().buyPlayerPetList[i].skillDict[tempSkillVo.PetSkillId];
                    tempPetList.Add(tempSkillVo);
                }
            }
        }

        int index = tempPetList.Count;

        SkillConfig.GetInstance().ResetPetProperty();
        for (int k = 0; k < index; k++)
        {
            SkillVO sk = tempPetList[k];
            float TransformSkillValue = 0.001f;

            float UpSkillValue = sk.PetSkillValue * TransformSkillValue;
            SetPetProperty(sk.PetSkillId, UpSkillValue);
        }
    }

    /// <summary>
    /// Each id from 7001 to 7010 writes one SkillConfig field; any other id is ignored.
    /// </summary>
    private void SetPetProperty(int PetSkillId, float Num)
    {
        switch (PetSkillId)
        {
            case 7001:
                SkillConfig.GetInstance().currentPetMagnetTime = Num;
                break;
            case 7002:
                SkillConfig.GetInstance().currentPetSuperTime = Num;
                break;
            case 7003:
                SkillConfig.GetInstance().currentPetFlyCarTime = Num;
                break;
            case 7004:
                SkillConfig.GetInstance().currentPetFlyStarRate = Num;
                break;
            case 7005:
                SkillConfig.GetInstance().currentPetGetScore = Num;
                break;
            case 7006:
                SkillConfig.GetInstance().currentPetGetCorn = Num;
                break;
            case 7007:
                SkillConfig.GetInstance().currentPetFlyStarScore = Num;
                break;
            case 7008:
                SkillConfig.GetInstance().currentPetHitMonster = Num;
                break;
            case 7009:
                SkillConfig.GetInstance().currentPetFlyCarStatusScore = Num;
                break;
            case 7010:
                SkillConfig.GetInstance().currentPetRewardLevelScore = Num;
                break;
        }
    }

    private void GoToMainScene()
    {
        GoToMain();

    }
    //进入主场景
    void GoToMain()
    {
        // isShowGuidePay is set before the scene change is requested.
        GuidePayManage.GetInstance().isShowGuidePay = true;
        ChangeScene.GetInstance().Next("Main");

    }
}
