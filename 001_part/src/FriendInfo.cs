/*
 * One row in a friend list UI. Awake pulls its icon, name and id widgets from GetCommponent slots
 * 0 to 4, and either SetInfo or SetRecommandFriendListInfo fills them from a server record. Start
 * registers a FriendInfoMediator and OnDestroy removes it, both under the one shared NAME key.
 */
using UnityEngine;

public class FriendInfo : MonoBehaviour
{

    private UISprite icon;
    private UILabel friendName;
    private UILabel id;

    public UISprite addBtn;
    public UISprite apply;

    public long friendId = 0;

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent comm = GetComponent<GetCommponent>();
        icon = comm.GetDefaultGB<UISprite>(0);
        friendName = comm.GetDefaultGB<UILabel>(1);
        id = comm.GetDefaultGB<UILabel>(2);
        addBtn = comm.GetDefaultGB<UISprite>(3);
        apply = comm.GetDefaultGB<UISprite>(4);
    }

    public void SetInfo(GetNickNameResponse info)
    {
        // The icon comes from the prop entry of the first driver id, so driverId must hold at
        // least one element.
        icon.spriteName = NewPropParseXML.GetPropById(info.driverId[0]).icon;
        friendName.text = info.nickName;
        id.text = info.friendId + "";
        this.friendId = info.friendId;
    }

    public void SetRecommandFriendListInfo(RandomReferVO result)
    {
        icon.spriteName = NewPropParseXML.GetPropById(result.driverId[0]).icon;
        friendName.text = result.nickName;
        id.text = result.friendId + "";
        this.friendId = result.friendId;
    }

    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new FriendInfoMediator(FriendInfoMediator.NAME, this));
        apply.gameObject.SetActive(false);
    }

    /// <summary>
    /// Start hides the applied marker, so this must run after Start or the marker is hidden again.
    /// </summary>
    public void SetHasApplyIcon()
    {
        addBtn.gameObject.SetActive(false);
        apply.gameObject.SetActive(true);
    }
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(FriendInfoMediator.NAME);
    }
}
