/*
 * A popup showing another player's nickname, id, driver, car and wheels, filled from a ranking
 * entry by SetRangeInfo or from a friend entry by SetFriendInfo. Awake resolves the widget
 * references from GetCommponent slots. The caller then calls one Set method, which records the
 * player id, friendship flags and list origin; it must run before Start, as ShowFriendsView does
 * right after adding the prefab. Start registers SeePlayerInfoMediator with this view and reads
 * those flags in IsFriend, IsFriendList and IsRangeList to choose button, title and hint. The car
 * icon name selects hard-coded positions for the driver and wheels.
 */
using System;
using UnityEngine;

public class SeePlayerInfoView : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel idLabel;
    public GameObject close;
    public UITexture manSp;
    public UITexture carSp;
    public UITexture wheelLSp,wheelRSp, wheelMSp;
    public GameObject btn;
    public UILabel hasFriend;
    public UISprite title;
    [HideInInspector]
    public UISprite clickBtn;
    [HideInInspector]
    public UISprite clickBtnName;
    [HideInInspector]
    public UILabel name;
    public UILabel waitingTip;

    [HideInInspector]
    public long friendId = 0;
    [HideInInspector]
    public string friendName = null;
    [HideInInspector]
    public bool isFriend = false;
    [HideInInspector]
    public bool isFriendList = false;
    [HideInInspector]
    public bool isRangeList = false;
    /// <summary>
    /// Icon names are cut at underscores and only the first piece names the texture, so an icon
    /// "Car3_b" loads "GameProp/Car/Car3".
    /// </summary>
    private char[] subLineSplit = new char[] { '_' };

    /// <summary>
    /// Codes compared by the Set methods: an isFriend byte equal to 1 means not a friend, a list
    /// code of 1 means the ranking list and 2 means the friend list.
    /// </summary>
    private byte isNotFriend = 1;
    private byte rangeListStatus = 1;
    private byte friendListStatus = 2;

    /// <summary>
    /// These private flags steer IsFriend, while the public isFriendList and isRangeList only
    /// choose the button's label sprite.
    /// </summary>
    private bool friendList = false;
    private bool rangeList = false;
    [HideInInspector]
    public int rankingIsFriend = 10;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        // The indexes must match the slot order in GetCommponent: slots 2 and 7 are raw
        // GameObjects, and the middle wheel comes last at 11, after the waiting tip.
        GetCommponent gb = gameObject.GetComponent<GetCommponent>();
        nameLabel = gb.GetDefaultGB<UILabel>(0);
        idLabel = gb.GetDefaultGB<UILabel>(1);
        close = gb.defaultGameObject[2];

        manSp = gb.GetDefaultGB<UITexture>(3);
        carSp = gb.GetDefaultGB<UITexture>(4);
        wheelLSp = gb.GetDefaultGB<UITexture>(5);
        wheelRSp = gb.GetDefaultGB<UITexture>(6);
        btn = gb.defaultGameObject[7];
        hasFriend = gb.GetDefaultGB<UILabel>(8);
        title = gb.GetDefaultGB<UISprite>(9);
        waitingTip = gb.GetDefaultGB<UILabel>(10);
        wheelMSp = gb.GetDefaultGB<UITexture>(11);

        clickBtn = btn.GetComponent<UISprite>();
        // The button must have children named "BtnName" and "Label", or the GetComponent call that
        // follows fails.
        clickBtnName = btn.transform.FindChild("BtnName").GetComponent<UISprite>();
        name = btn.transform.FindChild("Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// ShowBtn and HideBtn switch the button sprite, collider and first child's sprite together,
    /// and show the waiting tip exactly when the button is hidden. They leave btn itself active.
    /// </summary>
    public void ShowBtn()
    {
        clickBtn.enabled = true;
        btn.GetComponent<BoxCollider>().enabled = true;
        btn.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
        waitingTip.enabled = false;
    }

    public void HideBtn()
    {
        clickBtn.enabled = false;
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
        waitingTip.enabled = true;
    }

    public void Start()
    {
        // Registration waits until Start, so the mediator gets a view whose widgets and Set data
        // are already filled.
        ApplicationFacade.GetInstance().RegisterMediator(new SeePlayerInfoMediator(SeePlayerInfoMediator.NAME, this));
        UIEventListener.Get(close).onClick = Close;
        waitingTip.text = "好友申请已发出，等待对方确认！";

        // IsFriend sets the button's visibility and title first; the two calls after it only
        // replace the label sprite for the list that opened the popup.
        IsFriend();
        IsFriendList();
        IsRangeList();
    }

    /// <summary>
    /// If neither list flag was set, for example SetRangeInfo called with a code other than 1,
    /// nothing here changes. From the friend list the button is always shown, and only a friend
    /// also gets the friend-detail title.
    /// </summary>
    public void IsFriend()
    {
        if (friendList)
        {
            if (isFriend)
            {
                btn.SetActive(true);
                hasFriend.enabled = false;
                title.spriteName = "好友详情";
                NGUITools.MakePixelPerfect(title.transform);
            }
            else
            {
                btn.SetActive(true);
                hasFriend.enabled = false;
            }
        }


        if (rangeList)
        {
            if (isFriend)
            {
                btn.SetActive(false);
                hasFriend.enabled = true;
                title.spriteName = "好友详情";
                NGUITools.MakePixelPerfect(title.transform);
            }
            else
            {
                if (UserInfos.GetInstance().playersId == friendId)//若查看的对象是玩家自己，则无下面按钮
                {
                    btn.SetActive(false);
                    hasFriend.enabled = false;
                }
                else 
                {
                    // For a ranking entry that is neither a friend nor the player, addState picks
                    // the view: 0 means our request is pending, 1 shows the button, and 2 means
                    // the other side has asked. Any other value leaves the widgets unchanged.
                    if (rankingIsFriend == 0)
                    {//玩家已发出邀请，显示为"已发出申请"
                        btn.SetActive(false);
                        hasFriend.enabled = true;
                        hasFriend.text = "好友申请已发出，等待对方确认！";
                    }
                    else if (rankingIsFriend == 1)
                    {
                        btn.SetActive(true);
                        hasFriend.enabled = false;
                        title.spriteName = "查看";
                        NGUITools.MakePixelPerfect(title.transform);
                    }
                    else if (rankingIsFriend == 2)
                    {//对方已发出添加邀请，请求通过
                        btn.SetActive(false);
                        hasFriend.enabled = true;
                        hasFriend.text = "对方已发出申请，请查看好友邮件！";

                        GLogger.LogWarning("============================================================对方已发出申请，请查看好友邮件 " + rankingIsFriend);
                    }
                }
            }
        }
    }

    public void IsFriendList()
    {
        if (isFriendList)
        {
            clickBtnName.spriteName = "删除好友";
        }
    }

    public void IsRangeList()
    {
        if (isRangeList)
        {
            clickBtnName.spriteName = "加为好友";
        }
    }

    public void Close(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        DestroySelf();
    }

    public void SetRangeInfo(PlayerRankingResult _prr, byte _whichList)
    {
        nameLabel.text = string.Format("{0}{1}", "昵称:", _prr.nickName);
        idLabel.text = string.Format("{0}{1}", "ID:", _prr.playerId.ToString());


        // Viewing yourself hides the button's sprite and collider here. IsFriend later also
        // deactivates btn for the same case.
        if (UserInfos.GetInstance().playersId == _prr.playerId)//查看是否是玩家自己，防止出现+按钮
        {
            clickBtn.enabled = false;
            btn.GetComponent<BoxCollider>().enabled = false;
            btn.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            waitingTip.enabled = false;
        }
        friendId = _prr.playerId;
        friendName = _prr.nickName;
        rankingIsFriend = _prr.addState;
        // Any isFriend value other than 1 counts as a friend.
        if (_prr.isFriend == isNotFriend)
        {
            isFriend = false;
        }
        else
        {
            isFriend = true;
        }


        if (_whichList == rangeListStatus)
        {
            isRangeList = true;
            rangeList = true;
        }
        // driverId[0] is the driver prop and driverId[1] is the car prop, so the array needs at
        // least two entries.
        string[] manIconName = NewPropParseXML.GetPropById(_prr.driverId[0]).icon.Split(subLineSplit);
        Texture manTex = Resources.Load<Texture>("GameProp/Driver/" + manIconName[0]);
        manSp.mainTexture = manTex;

        Prop carProp = NewPropParseXML.GetPropById(_prr.driverId[1]);
        string[] carIconName = carProp.icon.Split(subLineSplit);
        Texture carTex = Resources.Load<Texture>("GameProp/Car/" + carIconName[0]);
        carSp.mainTexture = carTex;

        Vector2 iconPos = new Vector2();
        // The same lookup runs three times: index 0 is the driver position, 1 the left wheel and 2
        // the right wheel.
        iconPos = GetDriverIconPosition(carIconName[0])[0];
        SetDriverPosition(iconPos);

        string[] wheelIconName = carProp.wheelIcon.Split(subLineSplit);
        Texture wheelTex = Resources.Load<Texture>("GameProp/Wheel/" + wheelIconName[0]);
        wheelLSp.mainTexture = wheelTex;
        wheelRSp.mainTexture = wheelTex;
        ShowSuperCarWheel(_prr.driverId[1], wheelTex);
        Vector2 wheelLPos = GetDriverIconPosition(carIconName[0])[1];
        wheelLSp.transform.localPosition = wheelLPos;
        Vector2 wheelRPos = GetDriverIconPosition(carIconName[0])[2];
        wheelRSp.transform.localPosition = wheelRPos;
    }

    /// <summary>
    /// Unlike SetRangeInfo, this sets no addState and does no self check. Only list code 2 sets the
    /// friend flags.
    /// </summary>
    public void SetFriendInfo(PlayerFriendVO _vo, byte _whichList)
    {
        nameLabel.text = string.Format("{0}{1}", "昵称:", _vo.nickName);
        idLabel.text = string.Format("{0}{1}", "ID:", _vo.friendId.ToString());

        friendId = _vo.friendId;
        friendName = _vo.nickName;

        if (_whichList == friendListStatus)
        {
            isFriend = true;
            isFriendList = true;
            friendList = true;
        }

        string[] manIconName = NewPropParseXML.GetPropById(_vo.driverId[0]).icon.Split(subLineSplit);
        Texture manTex = Resources.Load<Texture>("GameProp/Driver/" + manIconName[0]);
        manSp.mainTexture = manTex;

        Prop carProp = NewPropParseXML.GetPropById(_vo.driverId[1]);
        string[] carIconName = carProp.icon.Split(subLineSplit);
        Texture carTex = Resources.Load<Texture>("GameProp/Car/" + carIconName[0]);
        carSp.mainTexture = carTex;

        Vector2 iconPos = new Vector2();
        iconPos = GetDriverIconPosition(carIconName[0])[0];
        SetDriverPosition(iconPos);

        string[] wheelIconName = carProp.wheelIcon.Split(subLineSplit);
        Texture wheelTex = Resources.Load<Texture>("GameProp/Wheel/" + wheelIconName[0]);
        wheelLSp.mainTexture = wheelTex;
        wheelRSp.mainTexture = wheelTex;
        ShowSuperCarWheel(_vo.driverId[1], wheelTex);
        Vector2 wheelLPos = GetDriverIconPosition(carIconName[0])[1];
        wheelLSp.transform.localPosition = wheelLPos;
        Vector2 wheelRPos = GetDriverIconPosition(carIconName[0])[2];
        wheelRSp.transform.localPosition = wheelRPos;
    }

    private void SetDriverPosition(Vector2 vec)
    {
        manSp.transform.localPosition = new Vector3(vec.x, vec.y, 0);
    }

    /// <summary>
    /// Only car id 20007 gets a third wheel, using the shared wheel texture at a fixed spot. Every
    /// other id hides it, so a reused popup does not keep it.
    /// </summary>
    private void ShowSuperCarWheel(int carID, Texture tempWheelTex)
    {
        if (carID == 20007)
        {
            wheelMSp.gameObject.SetActive(true);
            wheelMSp.mainTexture = tempWheelTex;
            wheelMSp.transform.localPosition = new Vector3(-151.8f, -4, 0);
        }
        else
        {
            wheelMSp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An icon name outside Car1 to Car7 leaves all three vectors at zero, which puts the driver
    /// and both wheels at the local origin.
    /// </summary>
    private Vector2[] GetDriverIconPosition(string driverIcon)
    {
        Vector2[] tempVector2 = new Vector2[3];
        switch (driverIcon)
        {
            case "Car1":
                tempVector2[0] = new Vector2(-96.6f, 65f);
                tempVector2[1] = new Vector2(-43, -7.5f);
                tempVector2[2] = new Vector2(-145.9f, -6.7f);
                break;
            case "Car2":
                tempVector2[0] = new Vector2(-104.6f, 65f);
                tempVector2[1] = new Vector2(-43, -7.5f);
                tempVector2[2] = new Vector2(-186.6f, -6.7f);
                break;
            case "Car3":
                tempVector2[0] = new Vector2(-121, 75.7f);
                tempVector2[1] = new Vector2(-54.8f, -7.5f);
                tempVector2[2] = new Vector2(-148.4f, -6.7f);
                break;
            case "Car4":
                tempVector2[0] = new Vector2(-87.7f, 65.9f);
                tempVector2[1] = new Vector2(-10.5f, -7.5f);
                tempVector2[2] = new Vector2(-200.7f, -9.8f);
                break;
            case "Car5":
                tempVector2[0] = new Vector2(-104.43f, 83.8f);
                tempVector2[1] = new Vector2(-68.6f, -7.5f);
                tempVector2[2] = new Vector2(-169.65f, -5.82f);
                break;
            case "Car6":
                tempVector2[0] = new Vector2(-104.43f, 61.1f);
                tempVector2[1] = new Vector2(-33.88f, -15.1f);
                tempVector2[2] = new Vector2(-187.07f, -13.4f);
                break;
            case "Car7":
                tempVector2[0] = new Vector2(-98.8f, 65.47f);
                tempVector2[1] = new Vector2(-21.1f, -2.8f);
                tempVector2[2] = new Vector2(-205.2f, -4);
                break;
        }
        return tempVector2;
    }

    /// <summary>
    /// The popup is unregistered from GameUtils before it is destroyed; OnDestroy then removes the
    /// mediator by its shared name.
    /// </summary>
    public void DestroySelf()
    {
        GameUtils.removePopupComponent(gameObject);
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(SeePlayerInfoMediator.NAME);
    }
}
