/*
 * A confirm dialog for deleting one friend. Awake fills its two labels and two buttons from
 * GetCommponent slots. Start registers a DeleteFriendMediator that handles the clicks and the
 * server reply, and OnDestroy unregisters it by the same fixed name. The caller must call
 * SetFriendNameAndId before Start, because Start writes the friend's name into the prompt and the
 * mediator later reads the id.
 */
using UnityEngine;

public class DeleteFriend : MonoBehaviour
{
    public UILabel content;
    public UILabel childContent;
    public UISprite no;
    public UISprite yes;

    public string friendName;
    public long friendId;

    public DeleteFriend()
    {

    }

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getCommponentTool = GetComponent<GetCommponent>();

        content = getCommponentTool.GetDefaultGB<UILabel>((int)DeleteFriendEnum.content);
        childContent = getCommponentTool.GetDefaultGB<UILabel>((int)DeleteFriendEnum.childContent);
        no = getCommponentTool.GetDefaultGB<UISprite>((int)DeleteFriendEnum.no);
        yes = getCommponentTool.GetDefaultGB<UISprite>((int)DeleteFriendEnum.yes);

    }

    private void Start()
    {
        // The mediator constructor reads no and yes, which Init has already filled in Awake.
        ApplicationFacade.GetInstance().RegisterMediator(new DeleteFriendMediator(DeleteFriendMediator.NAME, this));

        // The NGUI colour and bold tags wrap the name, so a name set after Start does not appear
        // in the prompt.
        content.text = string.Format("{0}{1}{2}", "[b]确定要删除好友[6eba00]", GetFriendName(), "[-]吗？[-]");
    }

    public void SetFriendNameAndId(string _friendName, long _friendId)
    {
        this.friendName = _friendName;
        this.friendId = _friendId;
    }

    public string GetFriendName()
    {
        return this.friendName;
    }

    public long GetFriendId()
    {
        return this.friendId;
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        //移除此界面时,同事移除此界面的监听
        ApplicationFacade.GetInstance().RemoveMediator(DeleteFriendMediator.NAME);
    }
}
