/*
 * Drives one gift-bag tab title in a NGUI tab list, filling its icon, label and red-dot prompt
 * from a numeric id and toggling its selected look. Awake looks up the five widgets by index
 * before anything else touches them, and Start then registers a GiftTitleItemMediator under its
 * fixed NAME, which OnDestroy removes again. SetValue must run before HideGiftBagPrompt, because
 * the latter switches on the itemId that SetValue stores. Prompt visibility for ids 2 to 4 is
 * computed on each call from the gift-bag lists held by UserInfos.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class GiftTitleItem : MonoBehaviour
{
    /// <summary>
    /// The numeric values of this enum are the same ids that SetValue and HideGiftBagPrompt switch
    /// on.
    /// </summary>
    public enum GiftBagTitle_Type
    {
        FRIST_TOPUP_GIFTBAG=0,
        GREAT_GIFTBAG =1,
        TOPUP_GIFTBAG=2,
        UPGRADE_GIFTBAG=3,
        GAME_GIFTBAG=4,
    }
    public UISprite SlectedBg;
    public UISprite SlectedIcon;
    public UILabel TitleName;
    public UISprite UnSelectedIcon;
    public UISprite GiftBagPrompt;

	public const string FirstTopUpName = "Libao08_D";
	public const string greatName = "Libao13_D";
    public const string TopUpName = "Libao09_D";
    public const string UpgradeName = "Libao11_D";
    public const string GameName = "Libao12_D";

	/// <summary>
	/// Set by SetValue; HideGiftBagPrompt reads it to decide which list to re-check.
	/// </summary>
	public int itemId;
    void Awake()
    {
        Init();
    }

    void Init()
    {
        // Requires a GetCommponent on the same GameObject; the indexes 0 to 4 must match the order
        // in which it holds the widgets.
        GetCommponent getCommponent = this.gameObject.GetComponent<GetCommponent>();
        // These assignments replace anything set on the public fields in the Inspector.
        SlectedBg = getCommponent.GetDefaultGB<UISprite>(0);
        SlectedIcon = getCommponent.GetDefaultGB<UISprite>(1);
        TitleName = getCommponent.GetDefaultGB<UILabel>(2);
        UnSelectedIcon = getCommponent.GetDefaultGB<UISprite>(3);
        GiftBagPrompt = getCommponent.GetDefaultGB<UISprite>(4);
    }

    void Start()
    {
        // Every instance registers under the same GiftTitleItemMediator.NAME.
        ApplicationFacade.GetInstance().RegisterMediator(new GiftTitleItemMediator(GiftTitleItemMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(GiftTitleItemMediator.NAME);
    }

    /// <summary>
    /// Only ids 0 to 4 are handled; any other id is stored in itemId but changes no widget.
    /// </summary>
    public void SetValue(int id)
    {
		this.itemId = id;
        switch (id)
        {
            case 0:
                TitleName.text = "[b]首充大礼包[-]";
                SlectedIcon.spriteName = FirstTopUpName;
                UnSelectedIcon.spriteName = FirstTopUpName;
                // Ids 0 and 1 have no list to check, so their prompt is always hidden here.
                GiftBagPrompt.gameObject.SetActive(false);
                break;
			case 1:
				TitleName.text = "[b]钜惠大礼包[-]";
				SlectedIcon.spriteName = greatName;
				UnSelectedIcon.spriteName = greatName;
                GiftBagPrompt.gameObject.SetActive(false);
                break;
            case 2:
                TitleName.text = "[b]充值大礼包[-]";
                SlectedIcon.spriteName = TopUpName;
                UnSelectedIcon.spriteName = TopUpName;
                // For id 2 the prompt is shown only while topUpGiftBagList holds at least one
                // entry with state 1.
                if (TopUpGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;
            case 3:
                TitleName.text = "[b]升级大礼包[-]";
                SlectedIcon.spriteName = UpgradeName;
                UnSelectedIcon.spriteName = UpgradeName;
                if (UpgradeGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;
            case 4:
                TitleName.text = "[b]游戏大礼包[-]";
                SlectedIcon.spriteName = GameName;
                UnSelectedIcon.spriteName = GameName;
                if (GameGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Linear scan that stops at the first entry with state 1; an empty list gives false. The two
    /// methods below do the same over the upgrade and game lists.
    /// </summary>
    bool TopUpGiftBagPrompt()
    {
        bool isPrompt = false;
        int num = UserInfos.GetInstance().topUpGiftBagList.Count;
        for (int i = 0; i < num; i++)
        {
            if (UserInfos.GetInstance().topUpGiftBagList[i].state == 1)
            {
                isPrompt = true;
                break;
            }
        }
        return isPrompt;
    }
    bool UpgradeGiftBagPrompt()
    {
        bool isPrompt = false;
        int num = UserInfos.GetInstance().upgradeGiftBagList.Count;
        for (int i = 0; i < num; i++)
        {
            if (UserInfos.GetInstance().upgradeGiftBagList[i].state == 1)
            {
                isPrompt = true;
                break;
            }
        }
        return isPrompt;
    }
    bool GameGiftBagPrompt()
    {
        bool isPrompt = false;
        int num = UserInfos.GetInstance().gameGiftBagList.Count;
        for (int i = 0; i < num; i++)
        {
            if (UserInfos.GetInstance().gameGiftBagList[i].state == 1)
            {
                isPrompt = true;
                break;
            }
        }
        return isPrompt;
    }
    /// <summary>
    /// Switches on the stored itemId, not on its argument. Id 0 is hidden outright, ids 2 to 4 are
    /// re-evaluated against the current lists, and id 1 or any other id leaves the prompt as it is.
    /// </summary>
    public void HideGiftBagPrompt(int GiftBagType)
    {
        switch (itemId)
        {
            case 0:
                GiftBagPrompt.gameObject.SetActive(false);
                break;
            case 2:
                // Re-checking the list means the prompt stays visible while another state-1 entry
                // remains, for example when two of three entries had state 1 and only one changed.
                if (TopUpGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;
            case 3:
                if (UpgradeGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;
            case 4:
                if (GameGiftBagPrompt())
                {
                    GiftBagPrompt.gameObject.SetActive(true);
                }
                else
                {
                    GiftBagPrompt.gameObject.SetActive(false);
                }
                break;


        }
    }

    /// <summary>
    /// Shows the selected background and icon only when selected; UnSelectedIcon is never toggled
    /// here.
    /// </summary>
    public void SetSelectedState(bool IsSelected)
    {
        SlectedBg.gameObject.SetActive(IsSelected);
        SlectedIcon.gameObject.SetActive(IsSelected);
        if (IsSelected)
        {
            // The two label colours are fixed RGB values divided by 255 into the 0 to 1 range,
            // both at full alpha.
            TitleName.color = new Color(126f/255f,73f/255f,0f,255f/255f);
        }
        else
        {
            TitleName.color = new Color(65f/255f,118f/255f,0f,255f/255f);
        }
    }
}
