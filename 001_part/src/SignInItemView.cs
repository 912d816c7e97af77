/*
 * Drives one day cell of the sign-in grid. SignInMediator builds each cell and calls SetValue once
 * with its day number, which sets the label, background sprite and colour, reward icon and amount,
 * and check mark. After a successful sign-in, SignInView calls SetChecked on every cell to refresh
 * only the check mark. Both methods compare the day against UserInfos.signInCount.
 */
using UnityEngine;

public class SignInItemView : MonoBehaviour
{
    /// <summary>
    /// Sprite names for a normal day, the day to act on today, and a day with an accumulated
    /// reward.
    /// </summary>
    public const string RrewardGotName = "Qiandao02_D";
    public const string RrewardTodayName = "Qiandao05_D";
    public const string RrewardAccumulateName = "Qiandao03_D";

    public UISprite SignInIcon;
    public UILabel SignInRewardCount;
    public GameObject SignInChecked;
    public UISprite SignInItem;
    public UILabel DayCount;
    public int itemId;
    [HideInInspector]
    public UIAtlas uiatlas;

    void Awake()
    {
        Init();
    }


    void Init()
    {
        // Fills the fields from GetCommponent slots by index: 0 icon, 1 reward count, 2 check
        // mark, 3 background sprite, 4 day label. The prefab's slot order must match.
        GetCommponent getCommpont = gameObject.GetComponent<GetCommponent>();
        SignInIcon = getCommpont.GetDefaultGB<UISprite>(0);
        SignInRewardCount = getCommpont.GetDefaultGB<UILabel>(1);
        SignInChecked = getCommpont.defaultGameObject[2];
        SignInItem = getCommpont.GetDefaultGB<UISprite>(3);
        DayCount = getCommpont.GetDefaultGB<UILabel>(4);
    }

    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new SignInItemMediator(SignInItemMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(SignInItemMediator.NAME);
    }

    /// <summary>
    /// A day shows its check mark when it is at or below the signed-in count. With signInCount 5,
    /// days 1 to 5 are checked and day 6 is not.
    /// </summary>
    public void SetChecked(byte times)
    {
        bool active = false;
        byte signInCount = UserInfos.GetInstance().signInCount;
        if (times <= signInCount)
        {
            active = true;
        }
        else
        {
            active = false;
        }
        SignInChecked.gameObject.SetActive(active);
    }

    public void SetValue(byte times, bool IsAccumulateSignInReward)
    {
        // SignInMediator.ClickSignInHandler compares itemId with signInCount + 1 to decide whether
        // a click signs in.
        itemId = times;
        bool active = false;

        byte signInCount = UserInfos.GetInstance().signInCount;
        if (times <= signInCount)
        {
            active = true;
        }
        else
        {
            active = false;
        }

        // The X in the label template is replaced with the day number.
        string dayCount = "第X天".Replace("X", times.ToString());
        DayCount.text = dayCount;
        // Days that SignInMediator flags as carrying an accumulated reward use the accumulate
        // sprite and colour; the rest use the normal ones.
        if (IsAccumulateSignInReward)
        {
            SignInItem.spriteName = RrewardAccumulateName;
            DayCount.color = new Color((238f / 255), (71f / 255), (127f / 255), 1);
        }
        else
        {
            SignInItem.spriteName = RrewardGotName;
            DayCount.color = new Color((4f / 255), (111f / 255), (157f / 255), 1);
        }

        // Highlights the day to act on: day signInCount when today is signed (state 1), or day
        // signInCount + 1 when it is not (state 0). With count 4 and state 0, day 5 is
        // highlighted. Any other state highlights nothing, and the highlight overrides the sprite
        // chosen above.
        if (UserInfos.GetInstance().signInTodayState == 1)
        {
            if (times == UserInfos.GetInstance().signInCount)
            {
                SignInItem.spriteName = RrewardTodayName;
                DayCount.color = new Color((187f / 255), (76f / 255), (5f / 255), 1);
            }
        }
        else if (UserInfos.GetInstance().signInTodayState == 0)
        {
            if ((times - 1) == UserInfos.GetInstance().signInCount)
            {
                SignInItem.spriteName = RrewardTodayName;
                DayCount.color = new Color((187f / 255), (76f / 255), (5f / 255), 1);
            }
        }

        // Shows this day's SignInReward for the current month, not the accumulated reward
        // SignInMediator checks.
        SignInEntity entity = SignInParseXML.GetSignInByTimes(UserInfos.GetInstance().signInMonth, times);
        SignInRewardVO signInReard = entity.SignInReward;
        // Types 1, 2, 4, 5 and 6 take the icon from the prop table and type 3 from the pet table,
        // each with the atlas ShowRewardAtlas returns for that type. Any other type leaves the
        // icon unchanged.
        switch (signInReard.signInRewardType)
        {
            case 1:
                Prop Boobmprop = NewPropParseXML.GetPropById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = Boobmprop.icon;
                break;
            case 2:
                Prop Magnetprop = NewPropParseXML.GetPropById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = Magnetprop.icon;
                break;
            case 3:
                PetEntiy petprop = PetParseXml.GetPetEntityById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = petprop.PetIcon;
                break;
            case 4:
                Prop MainFoodprop = NewPropParseXML.GetPropById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = MainFoodprop.icon;
                break;
            case 5:
                Prop SecondH =NewPropParseXML.GetPropById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = SecondH.icon;
                break;
            case 6:
                Prop diamound = NewPropParseXML.GetPropById(signInReard.signInRewardId);
                uiatlas = UserInfos.GetInstance().ShowRewardAtlas(signInReard.signInRewardType);
                SignInIcon.atlas = uiatlas;
                SignInIcon.spriteName = diamound.icon;
                break;
            
        }
        // The amount text is the third entry of UserInfos.symbol followed by the reward number.
        SignInRewardCount.text = UserInfos.GetInstance().symbol[2] + signInReard.signInRewardNum.ToString();
        SignInChecked.gameObject.SetActive(active);
    }
}
