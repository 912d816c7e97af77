/*
 * Switches between a ranking tab and a friends tab. Awake fills the two toggles and the two panel
 * objects from GetCommponent slots 0–3. Start caches each panel's list component, opens the
 * ranking tab and wires the toggles' clicks to show with tab 1 or 2.
 */
using UnityEngine;

public class FriendAndRangController : MonoBehaviour {
    public UIToggle range;
    public UIToggle friend;

    public GameObject rangeOb;
    public GameObject friendOb;

    RangeListControl rangeList;
    FriendsListControl friendList;

	// Use this for initialization
    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent tempContent = GetComponent<GetCommponent>();
        range = tempContent.GetDefaultGB<UIToggle>(0);
        friend = tempContent.GetDefaultGB<UIToggle>(1);
        rangeOb = tempContent.defaultGameObject[2];
        friendOb = tempContent.defaultGameObject[3];
    }

    void Start()
    {
        rangeList = rangeOb.GetComponent<RangeListControl>();
        friendList = friendOb.GetComponent<FriendsListControl>();

        // Called before the click handlers are attached, so the ranking tab is the starting state.
        show(1);

        UIEventListener.Get(range.gameObject).onClick = RangeClickHandler;

        UIEventListener.Get(friend.gameObject).onClick = FriendClickHandler;
    }

    private void RangeClickHandler(GameObject ob)
    {
        show(1);

        
    }

    private void FriendClickHandler(GameObject ob)
    {
        show(2);
    }


    /// <summary>
    /// 跳转对应面板
    /// 1 排行榜 2 好友
    /// </summary>
    public void show(int tab)
    {
        // Any tab value other than 1 or 2 leaves everything unchanged.
        if (tab == 1)
        {
            // The object is found by child index, so reordering children under this object changes
            // which object gets activated.
            transform.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);       //排行榜底层图
            range.value = true;
            friend.value = false;
        }
        else if (tab == 2)
        {
            range.value = false;
            friend.value = true;

        }
    }
}
