/*
 * Builds the reward popup: Awake takes the background, the buttons and the reward-slot prefab from
 * GetCommponent, and Start registers a GetRewardViewMediator, plays a sound and places the buttons
 * for the platform. A caller then uses one of the Set...Show methods. Each adds GetRewardItem
 * children under Background and stores the pet reward id in GetRewardPetId. The mediator reads
 * that id when confirm closes the view, and OnDestroy removes the mediator under the same NAME it
 * was registered with.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class GetRewardView : MonoBehaviour
{
    /// <summary>
    /// Reward type codes, compared with the type ints in sign-in, lottery and gift data; a code of
    /// 3 marks the reward id as a pet id.
    /// </summary>
    public enum Pet_Reward_Mode
    {
        PET_REWARD_MODE_CORN = 1,
        PET_REWARD_MODE_DIAMOND = 2,
        PET_REWARD_MODE_PET = 3,
    }


    public GameObject Background;
    public UIButton ConfirmBtn;
    public UIButton ShareBtn;


    [HideInInspector]
    public int GetRewardPetId;
    [HideInInspector]
    private GameObject obgetRewardItem;

    public PetPromoteShow petPromoteShow;

    /// <summary>
    /// Callback that takes a pet id; when it is set, the mediator calls it before destroying the
    /// view.
    /// </summary>
    public delegate void PetPromoteShow(int PetId);

    //奖励显示位置
    Vector3[] ItemPosition = new Vector3[5];

    void Awake()
    {
        // Init runs in Awake so the button fields are filled before Start builds the mediator,
        // whose constructor attaches click handlers to them.
        Init();
    }

    void Init()
    {
        GetCommponent com = gameObject.GetComponent<GetCommponent>();
        Background = com.defaultGameObject[0];
        ConfirmBtn = com.GetDefaultGB<UIButton>(1);
        ShareBtn = com.GetDefaultGB<UIButton>(2);
        obgetRewardItem = ResManager.Load("Prefab/GetReward/getRewardItem");
    }

    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new GetRewardViewMediator(GetRewardViewMediator.NAME, this));
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_get_reward");

        // On these platforms the share button is hidden and confirm is centred at x 0; elsewhere
        // confirm moves left to x -100 and share stays shown.
        if (CheckPlatform.IsMobilePlatform() || CheckPlatform.IsTelecomPlatform() || CheckPlatform.IsUnicomPlatform())
        {
            ShareBtn.gameObject.SetActive(false);
            ConfirmBtn.transform.localPosition = new Vector3(0f, -230f, 0f);
        }
        else
        {
            ConfirmBtn.transform.localPosition = new Vector3(-100f, -230f, 0f);
            ShareBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the five-slot layout for Count items: used slots spread symmetrically on x (Count 3
    /// gives -160, 0, 160) and unused slots sit at y 2000. A Count outside 1 to 5 keeps the
    /// previous positions.
    /// </summary>
    public void SetItemPosition(int Count)
    {
        switch (Count)
        {
            case 1:
                ItemPosition[0] = new Vector3(0f, 0f, 0f);
                ItemPosition[1] = new Vector3(0f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 0f, 0f);
                ItemPosition[3] = new Vector3(0f, 0f, 0f);
                ItemPosition[4] = new Vector3(0f, 0f, 0f);
                break;
            case 2:
                ItemPosition[0] = new Vector3(-100f, 0f, 0f);
                ItemPosition[1] = new Vector3(100f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 2000f, 0f);
                ItemPosition[3] = new Vector3(0f, 2000f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 3:
                ItemPosition[0] = new Vector3(-160f, 0f, 0f);
                ItemPosition[1] = new Vector3(0f, 0f, 0f);
                ItemPosition[2] = new Vector3(160f, 0f, 0f);
                ItemPosition[3] = new Vector3(0f, 2000f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 4:
                ItemPosition[0] = new Vector3(-260f, 0f, 0f);
                ItemPosition[1] = new Vector3(-100f, 0f, 0f);
                ItemPosition[2] = new Vector3(100f, 0f, 0f);
                ItemPosition[3] = new Vector3(260f, 0f, 0f);
                ItemPosition[4] = new Vector3(0f, 2000f, 0f);
                break;
            case 5:
                ItemPosition[0] = new Vector3(-340f, 0f, 0f);
                ItemPosition[1] = new Vector3(-170f, 0f, 0f);
                ItemPosition[2] = new Vector3(0f, 0f, 0f);
                ItemPosition[3] = new Vector3(170f, 0f, 0f);
                ItemPosition[4] = new Vector3(340f, 0f, 0f);
                break;
        }
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(GetRewardViewMediator.NAME);
    }

    public void SetSignInRewardShow()
    {
        // Uses the user's stored sign-in month and count to look up the one reward entry to show.
        SignInEntity lastSignIn = SignInParseXML.GetSignInByTimes(UserInfos.GetInstance().signInMonth, UserInfos.GetInstance().signInCount);
        SignInRewardVO signInfo = lastSignIn.SignInReward;
		GameObject obgetRewardItem = NGUITools.AddChild(Background, this.obgetRewardItem);
		GetRewardItem comGetRewardItem = obgetRewardItem.GetComponent<GetRewardItem>();
		comGetRewardItem.ResetPetCharacter();
		comGetRewardItem.SetIconScaleAndAnimationLocalPosition(0);
        comGetRewardItem.ShowRewards(signInfo.signInRewardType, signInfo.signInRewardId, signInfo.signInRewardNum, false);
        if (signInfo.signInRewardType == (int)Pet_Reward_Mode.PET_REWARD_MODE_PET)
        {
            GetRewardPetId = signInfo.signInRewardId;
        }
    }

    public void SetPetRewardShow(int PetRewardType, int PetRewardNumPetId)
    {
		GameObject obgetRewardItem = NGUITools.AddChild(Background, this.obgetRewardItem);
		GetRewardItem comGetRewardItem = obgetRewardItem.GetComponent<GetRewardItem>();
		comGetRewardItem.ResetPetCharacter();
		comGetRewardItem.SetIconScaleAndAnimationLocalPosition(0);
        comGetRewardItem.ShowPetReward(PetRewardType, PetRewardNumPetId);
        // Unlike the other Set methods, any type other than corn (1) or diamond (2), not just pet
        // (3), stores the second argument as the pet id.
        if (PetRewardType != (int)Pet_Reward_Mode.PET_REWARD_MODE_CORN && PetRewardType != (int)Pet_Reward_Mode.PET_REWARD_MODE_DIAMOND)
        {
            GetRewardPetId = PetRewardNumPetId;
        }
    }
    public void SetLotteryRewardShow(int RewardType, int RewarId, int RewarCount)
    {
        GameObject obgetRewardItem = NGUITools.AddChild(Background, this.obgetRewardItem);
        GetRewardItem comGetRewardItem = obgetRewardItem.GetComponent<GetRewardItem>();
		comGetRewardItem.ResetPetCharacter();
        comGetRewardItem.SetIconScaleAndAnimationLocalPosition(0);
        comGetRewardItem.ShowRewards(RewardType, RewarId, RewarCount, false);
        if (RewardType == (int)Pet_Reward_Mode.PET_REWARD_MODE_PET)
        {
            GetRewardPetId = RewarId;
        }
    }

    public void SetGreatGiftRewardShow(int GreatGiftRewardId)
    {
        GreatGiftbBagEntity lastGreatGift = GreatGiftbBagParseXML.GetGreatGiftBagEntityById(GreatGiftRewardId);
        // The bag is expected to hold at most five rewards, the size of ItemPosition.
        int GreatBagRewardCount = lastGreatGift.GreatBagReward.Count;
        SetItemPosition(GreatBagRewardCount);
        for (int i = 0; i < GreatBagRewardCount; ++i)
        {
            GreatGiftbBagRewardVO GreatBagRewardVO = lastGreatGift.GreatBagReward[i];
            GameObject obgetRewardItem = NGUITools.AddChild(Background, this.obgetRewardItem);
            GetRewardItem comGetRewardItem = obgetRewardItem.GetComponent<GetRewardItem>();
			comGetRewardItem.ResetPetCharacter();
            // With two rewards the item places itself from index i + 1 (1 or 2) instead of the
            // ItemPosition table; other counts take the table slot directly.
            if (GreatBagRewardCount == 2)
            {
                comGetRewardItem.SetIconScaleAndAnimationLocalPosition(i + 1);
            }
            else
            {
                comGetRewardItem.transform.localPosition = ItemPosition[i];
            }
            comGetRewardItem.ShowRewards(GreatBagRewardVO.GreatGiftBagRewardType, GreatBagRewardVO.GreatGiftBagRewardId, GreatBagRewardVO.GreatGiftBagRewardNum, true);
            // If the bag holds several pets, the last one in list order is kept.
            if (GreatBagRewardVO.GreatGiftBagRewardType == (int)Pet_Reward_Mode.PET_REWARD_MODE_PET)
            {
                GetRewardPetId = GreatBagRewardVO.GreatGiftBagRewardId;
            }
        }
    }

	public void DestorySelf()
    {
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Adds the share panel as a child of this view, so it is destroyed along with it.
    /// </summary>
    public void ShowRewardShare()
    {
        NGUITools.AddChild(gameObject, ResManager.Load("Prefab/Main/RewardShare"));
    }    
}
