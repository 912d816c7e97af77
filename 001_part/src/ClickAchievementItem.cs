/*
 * One row of the achievement list. Awake fills the widget references from GetCommponent slots 0 to
 * 8. SetValue(id) reads the configured entity from AchievementParseXML and the player's progress
 * and status from UserInfos, then fills the icon, description, progress bar, "current/target" text
 * and reward, and switches the buttons to match the status. SetCompleteReward later moves the row
 * into the claimed state.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class ClickAchievementItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Describe;
    public UISlider Schedule;
    public UILabel ScheduleNum;
    public UISprite RewardIcon;
    public UILabel RewardNum;
    public UIButton GetRewardBtn;
    public UIButton CompleteBtn;
    public UISprite CompleteIcon;

    /// <summary>
    /// Index 0 separates progress from target in ScheduleNum. Index 1 prefixes the reward count, so
    /// a count of 5 shows "X5".
    /// </summary>
    string[] Symbol = new string[]{ "/","X"};
    public int itemId;
    /// <summary>
    /// 获取相应的条件Id
    /// </summary>
    public enum ConditionId
    {
        /// <summary>
        /// 累计分数达到XX
        /// </summary>
        CONDITION_SCORE = 30,       
    }

    [HideInInspector]
    public UIAtlas uiatlas;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Slot order must match the prefab: icon, description, slider, progress text, reward icon,
        // reward count, get-reward button, complete button, complete icon.
        GetCommponent getComponent = GetComponent<GetCommponent>();
        Icon = getComponent.GetDefaultGB<UISprite>(0);
        Describe = getComponent.GetDefaultGB<UILabel>(1);
        Schedule = getComponent.GetDefaultGB<UISlider>(2);
        ScheduleNum = getComponent.GetDefaultGB<UILabel>(3);
        RewardIcon = getComponent.GetDefaultGB<UISprite>(4);
        RewardNum = getComponent.GetDefaultGB<UILabel>(5);
        GetRewardBtn = getComponent.GetDefaultGB<UIButton>(6);
        CompleteBtn = getComponent.GetDefaultGB<UIButton>(7);
        CompleteIcon = getComponent.GetDefaultGB<UISprite>(8);

    }

    // Use this for initialization
    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new ClickAchievementItemMediator(ClickAchievementItemMediator.NAME, this));
    }

    public void SetValue(int id)
    {
        itemId = id;
        // Defaults apply when the player has no record for this id. Progress shows 0, and status
        // -1 skips the button switch, so the buttons keep their previous state.
        int temp = 0;
        int status = -1;

        AchievementEntity entity = AchievementParseXML.GetAchievementEntityById(id);
        // The loop scans the whole list without breaking, so if the id appears more than once the
        // last match wins.
        for (int j = 0; j < UserInfos.GetInstance().achievementList.Count; j++)
        {
            if (UserInfos.GetInstance().achievementList[j].achievementId == id)
            {
                temp = UserInfos.GetInstance().achievementList[j].curVal;
                status = UserInfos.GetInstance().achievementList[j].status;
            }
      
        }
        // For the cumulative-score condition the target is set to 1, so a curVal of 1 reads "1/1"
        // with a full bar.
        if (entity.achievementConditionId == (int)ConditionId.CONDITION_SCORE)
            entity.achievementValue = 1;                                            //成就进度值改为1
        // Example: curVal 3 and achievementValue 10 give "3/10" and a slider value of 0.3. Both
        // operands are cast to float so the ratio isn't truncated by integer division.
        ScheduleNum.text = temp + Symbol[0] + entity.achievementValue;
        float per = (float)temp / (float)(entity.achievementValue);

        Icon.spriteName = entity.achievementIcon;
        Describe.text = entity.achievementDescription;
        Schedule.value = per;

        Prop propEntity =NewPropParseXML.GetPropById(entity.achievementRewardPropId);
        RewardIcon.spriteName = propEntity.icon;
        RewardNum.text = Symbol[1] + entity.achievementRewardCount;

        // Status 0 shows the complete button, 1 shows the get-reward button and 2 shows the
        // claimed icon. Any other value changes nothing.
        if (status != -1)
        {
            switch (status)
            {
                case (int)(AchievementView.Achievement_GetReward_Mode.ACHIEVEMENT_MODE_UNCLAIMED):    //未领取
                    GetRewardBtn.gameObject.SetActive(false);
                    CompleteBtn.gameObject.SetActive(true);
                    CompleteIcon.gameObject.SetActive(false);

                    break;
                case (int)(AchievementView.Achievement_GetReward_Mode.ACHIEVEMENT_MODE_GET):
                    GetRewardBtn.gameObject.SetActive(true);
                    CompleteBtn.gameObject.SetActive(false);
                    CompleteIcon.gameObject.SetActive(false);
                    break;
                case (int)(AchievementView.Achievement_GetReward_Mode.ACHIEVEMENT_MODE_GOT):
                    GetRewardBtn.gameObject.SetActive(false);
                    CompleteBtn.gameObject.SetActive(false);
                    CompleteIcon.gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Same layout as the ACHIEVEMENT_MODE_GOT case in SetValue.
    /// </summary>
    public void SetCompleteReward()
    {
        GetRewardBtn.gameObject.SetActive(false);
        CompleteBtn.gameObject.SetActive(false);
        CompleteIcon.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(ClickAchievementItemMediator.NAME);
    }
}
