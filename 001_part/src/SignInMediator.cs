/*
 * Runs the sign-in panel. When SignInView registers it, the constructor hooks the close button and
 * builds one day cell per day of the month. Clicking the next unsigned day while today is unsigned
 * sends SignInCheckedCommand. The reply reaches GetSignInHandler through
 * EquipmentsNotification.SignInView; it updates UserInfos, applies the day's reward, refreshes the
 * check marks and, if the view has a reward callback, closes the panel.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
public class SignInMediator : BaseMediator
{
    public static string NAME = "SignInMediator";
    /// <summary>
    /// The cell most recently built by LoadSignInItem.
    /// </summary>
    public SignInItemView temp;
    public SignInMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // Safe in the constructor because SignInView creates this mediator in Start, after Awake
        // has filled CloseBtn and SignInGrid.
        UIEventListener.Get(GetSignInView().CloseBtn.gameObject).onClick = this.DestoryObHandler;
        LoadSignInItem();
    }

    public SignInView GetSignInView()
    {
        return ViewComponent as SignInView;
    }

    public override IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(EquipmentsNotification.SignInView, GetSignInHandler);
        return new List<string>(HandlerFun.Keys);
    }

    public void LoadSignInItem()
    {
        GameObject SignInItem = ResManager.Load("Prefab/Main/SignInSystem/SignInItem");
        GameUtils.ClearUIGrideList(GetSignInView().SignInGrid, GetSignInView().SignInGrid.GetComponent<UIGrid>());
        int daysOfMonth = UserInfos.GetInstance().signInDaysOfMonth;
        for (int i = 0; i < daysOfMonth; i++)
        {
            bool IsAccumulateSignInReward = false;
            GameObject Item = NGUITools.AddChild(GetSignInView().SignInGrid, SignInItem);
            temp = Item.GetComponent<SignInItemView>();
            // Days are 1-based: index 0 becomes day 1, matching the day
            // SignInView.SetSignInChecked gives child 0.
            byte value = (byte)(i + 1);
            SignInEntity entity = SignInParseXML.GetSignInByTimes(UserInfos.GetInstance().signInMonth, value);
            SignInRewardVO signInReard = entity.AccumulateSignInReward;
            // A day counts as an accumulated-reward day when its AccumulateSignInReward has a
            // non-zero type.
            if (signInReard.signInRewardType != 0)
            {
                IsAccumulateSignInReward = true;
            }
            temp.SetValue(value, IsAccumulateSignInReward);
            // The click is hooked on the cell's background sprite object, and ClickSignInHandler
            // looks up SignInItemView on that same object.
            UIEventListener.Get(temp.SignInItem.gameObject).onClick = ClickSignInHandler;
            GetSignInView().SignInGrid.GetComponent<UIGrid>().Reposition();
        }
        GetSignInView().ShowSignInCount();
    }
    private void ClickSignInHandler(GameObject ob)
    {
        PlayBtnMusicEffect();
        SignInItemView sign = ob.gameObject.GetComponent<SignInItemView>();
        // Only the day right after the signed count can be claimed, and only while today is
        // unsigned. With signInCount 4 and state 0, clicking day 5 sends the command; any other
        // day or state only plays the sound.
        if (UserInfos.GetInstance().signInTodayState == 0)
        {
            if (sign.itemId == (UserInfos.GetInstance().signInCount + 1))
            {
                this.SendNotification(SignInCheckedCommand.Name);
            }
        }
    }
    private void PlayBtnMusicEffect()
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
    }
    /// <summary>
    /// 处理签到结果
    /// </summary>
    /// <param name="value"></param>
    void GetSignInHandler(object value)
    {
        SignInCheckedResponse result = (SignInCheckedResponse)value;
        // A status of 1 drops the reply with no change to user state or the view.
        if (result.status == 1)
        {
            return;
        }
        // Marks today as signed before granting the reward, so later clicks fail the state 0 check
        // in ClickSignInHandler.
        UserInfos.GetInstance().signInTodayState = 1;
        GetSignInReward(result);
        GetSignInView().SetSignInChecked();
        DestoryGetReward();
    }
    /// <summary>
    /// 得到对应的奖品
    /// </summary>
    /// <param name="result"></param>
    void GetSignInReward(SignInCheckedResponse result)
    {

        // The reply's times becomes the new signed count and picks the day whose reward is
        // granted. For example, times 5 applies day 5's SignInReward for the current month.
        UserInfos.GetInstance().signInCount = result.times;
        SignInEntity entity = SignInParseXML.GetSignInByTimes(UserInfos.GetInstance().signInMonth, UserInfos.GetInstance().signInCount);
        SignInRewardVO signInReard = entity.SignInReward;
        // Bomb and magnet props are added with the reward number if not owned; otherwise their
        // grade is updated by that number. Pets come from the reply's petList. Main food, second
        // coin and diamond rewards change nothing here.
        switch (signInReard.signInRewardType)
        {
            case (byte)SignInRewardType.BOMEDY:
                PropVO boomPropVo = new PropVO();
                boomPropVo.propId = signInReard.signInRewardId;
                boomPropVo.count = 1;
                if (!UserInfos.GetInstance().buyedProp(boomPropVo.propId))
                {
                    UserInfos.GetInstance().AddBuyedProp2List(boomPropVo, signInReard.signInRewardNum);
                }
                else
                {
                    UserInfos.GetInstance().UpdateBuyedPropGrade(boomPropVo.propId, signInReard.signInRewardNum);
                }
                break;
            case (byte)SignInRewardType.MAGNET:
                PropVO propVoMagnet = new PropVO();
                propVoMagnet.propId = signInReard.signInRewardId;
                propVoMagnet.count = 1;
                if (!UserInfos.GetInstance().buyedProp(propVoMagnet.propId))
                {
                    UserInfos.GetInstance().AddBuyedProp2List(propVoMagnet, signInReard.signInRewardNum);
                }
                else
                {
                    UserInfos.GetInstance().UpdateBuyedPropGrade(propVoMagnet.propId, signInReard.signInRewardNum);
                }
                break;
            case (byte)SignInRewardType.PET:
                SetRewardPet(result.petList);
                break;
            case (byte)SignInRewardType.MAIN_FOOD:
                break;
            case (byte)SignInRewardType.SECOND_COIN:
                break;
            case (byte)SignInRewardType.CAN_DIAMOND:
                break;
        }
    }
    /// <summary>
    /// 更新奖励的宠物
    /// </summary>
    /// <param name="petlist"></param>
    void SetRewardPet(List<PlayerpetVO> petlist)
    {
        // New pets are appended as fresh PlayerpetVO copies. Pets already owned get their skill
        // dictionary, same count and promote state overwritten on the first matching entry.
        for (int j = 0; j < petlist.Count; j++)
        {
            if (!UserInfos.GetInstance().IsBuyedPet(petlist[j].petId))
            {
                PlayerpetVO playerpetVo = new PlayerpetVO();
                playerpetVo.petId = petlist[j].petId;
                playerpetVo.skillDict = petlist[j].skillDict;
                playerpetVo.petSameCount = petlist[j].petSameCount;
                playerpetVo.promoteState = petlist[j].promoteState;
                UserInfos.GetInstance().buyPlayerPetList.Add(playerpetVo);
            }
            else
            { 
                int z = UserInfos.GetInstance().buyPlayerPetList.Count;
                for (int n = 0; n < z; n++)
                {
                    if (UserInfos.GetInstance().buyPlayerPetList[n].petId == petlist[j].petId)
                    {
                        UserInfos.GetInstance().buyPlayerPetList[n].skillDict = petlist[j].skillDict;
                        UserInfos.GetInstance().buyPlayerPetList[n].petSameCount = petlist[j].petSameCount;
                        UserInfos.GetInstance().buyPlayerPetList[n].promoteState = petlist[j].promoteState;
                        break;
                    }
                }
            }
        }
    }
    void DestoryGetReward()
    {
        // After a sign-in, the panel closes only when SignInShowReward is set: it runs that
        // callback, then signInResetState if set, then destroys the view. Otherwise the panel
        // stays open with updated check marks.
        if (GetSignInView().SignInShowReward != null)
        {
            GetSignInView().SignInShowReward();
            if (GetSignInView().signInResetState != null)
            {
                GetSignInView().signInResetState();
            }
            GetSignInView().DestorySelf();
        }
    }
    void DestoryObHandler(GameObject gb)
    {
        // The close button does nothing unless signInResetState is set. When it is, the button
        // plays the click sound, runs the callback and destroys the view, whose OnDestroy removes
        // this mediator.
        if (GetSignInView().signInResetState != null)
        {
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
            GetSignInView().signInResetState();
            GetSignInView().DestorySelf();
        }
    }
}
