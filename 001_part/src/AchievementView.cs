/*
 * Controls the achievement window, which has three tabs, their grids and a close button. Awake
 * looks these up through fixed GetCommponent slots. Start then registers an AchievementMediator
 * that wraps this view, and OnDestroy removes it by the same NAME. The Load flags, OrderStatus and
 * toCompleteHandler are only declared here, for other code to set and read. The window closes
 * through DestorySelf or DestorySelfByPrompt.
 */
using System.Collections.Generic;
using UnityEngine;


public class AchievementView : MonoBehaviour
{
    /// <summary>
    /// Values start at 1, so the SelectedType = 1 set in Init equals ACHIEVEMENT_COLLECTION.
    /// </summary>
    public enum Achievement_Type
    {
        /// <summary>
        /// 收藏
        /// </summary>
        ACHIEVEMENT_COLLECTION = 1,

        /// <summary>
        /// 跑图
        /// </summary>
        ACHIEVEMENT_RUN,

        /// <summary>
        /// 兴趣
        /// </summary>
        ACHIEVEMENT_INTEREST
    }
    /// <summary>
    /// Status codes 0, 1 and 2. ClickAchievementItem.SetValue casts them to int and compares them
    /// with each achievement's stored status to decide which button or icon to show.
    /// </summary>
    public enum Achievement_GetReward_Mode
    {
        /// <summary>
        /// 未领取
        /// </summary>
        ACHIEVEMENT_MODE_UNCLAIMED = 0,
        /// <summary>
        /// 领取
        /// </summary>
        ACHIEVEMENT_MODE_GET,
        /// <summary>
        /// 已领取
        /// </summary>
        ACHIEVEMENT_MODE_GOT,
    }
    public UIToggle CollectionTab;
    public UIToggle RunTab;
    public UIToggle InterestTab;
    public GameObject CollectionGrid;
    public GameObject RunGrid;
    public GameObject InterestGrid;
    public UIButton closeBtn;

    [HideInInspector]
    public int SelectedType = 0;
    [HideInInspector]
    public bool IsShowType = false;
    [HideInInspector]
    public List<int> OrderStatus = new List<int>();
    [HideInInspector]
    public GameObject ObAchievementItem;
    public bool LoadCollection = false;
    public bool LoadRun = false;
    public bool LoadInterest = false;

    public delegate void ShowPrompt(bool IsReset);
    public ShowPrompt showprompt;

    public delegate void ToCompleteHandler(int type);
    public ToCompleteHandler toCompleteHandler;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Slots 0 to 6 must hold, in this order, the three toggles, the three grid objects and the
        // close button. A reordered prefab assigns the wrong references.
        GetCommponent getComponent = gameObject.GetComponent<GetCommponent>();
        CollectionTab = getComponent.GetDefaultGB<UIToggle>(0);
        RunTab = getComponent.GetDefaultGB<UIToggle>(1);
        InterestTab = getComponent.GetDefaultGB<UIToggle>(2);
        CollectionGrid = getComponent.defaultGameObject[3];
        RunGrid = getComponent.defaultGameObject[4];
        InterestGrid = getComponent.defaultGameObject[5];
        closeBtn = getComponent.GetDefaultGB<UIButton>(6);
        SelectedType = 1;
        IsShowType = false;
    }

    private void Start()
    {
        // This runs in Start, after Awake's Init, so the mediator gets a view whose references are
        // already filled in.
        ApplicationFacade.GetInstance().RegisterMediator(new AchievementMediator(AchievementMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(AchievementMediator.NAME);
    }

    public void DestorySelf()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// The view is destroyed only when a showprompt listener is attached. With none set, the call
    /// does nothing and the window stays open.
    /// </summary>
    public void DestorySelfByPrompt(bool IsReset)
    {
        if (showprompt != null)
        {
            showprompt(IsReset);
            DestorySelf();
        }
    }
}
