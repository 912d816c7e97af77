/*
 * Holds the widgets of the friend-search popup and offers the show, hide and list-building methods
 * that FindFriendMediator calls. Awake takes every widget from the GetCommponent component by
 * fixed index. Start then sets the initial visibility and registers a new FindFriendMediator,
 * whose constructor already uses those widgets, and OnDestroy removes it again. The grid holds
 * either recommendation rows or a single search-result row, each built from the FriendInfo prefab,
 * and every rebuild first destroys the current rows.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class FindFriendView : MonoBehaviour {
    
    public UIInput inputId;
    public UILabel playerName;
    public UIButton findBtn;
    public UIButton addBtn;
    public UIButton closeBtn;
    public GameObject FindFriend;
    public UISprite bg;
    public UITexture manSp;
    public UITexture carSp;
    public UITexture wheelLSp;
    public UITexture wheelRSp;
    public UILabel hasFriend;
    public UILabel waitingTip;
    public UILabel waitingConfirm;
    public GameObject recommandList;
    public UISprite nextFriendListBtn;
    public UIGrid grid;
    public GameObject findResultTip;

    [HideInInspector]
    public bool isWaiting = false;

    private char[] subLineSplit = new char[] { '_' };

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// The index order decides which widget each field gets. Indices 5, 14 and 17 are read as plain
    /// GameObjects from defaultGameObject; the rest go through GetDefaultGB with the field's type.
    /// </summary>
    void Init()
    {
        GetCommponent getComponent = gameObject.GetComponent<GetCommponent>();
        inputId = getComponent.GetDefaultGB<UIInput>(0);
        playerName = getComponent.GetDefaultGB<UILabel>(1);
        findBtn = getComponent.GetDefaultGB<UIButton>(2);
        addBtn = getComponent.GetDefaultGB<UIButton>(3);
        closeBtn = getComponent.GetDefaultGB<UIButton>(4);
        FindFriend = getComponent.defaultGameObject[5];
        bg = getComponent.GetDefaultGB<UISprite>(6);
        manSp = getComponent.GetDefaultGB<UITexture>(7);
        carSp = getComponent.GetDefaultGB<UITexture>(8);
        wheelLSp = getComponent.GetDefaultGB<UITexture>(9);
        wheelRSp = getComponent.GetDefaultGB<UITexture>(10);
        hasFriend = getComponent.GetDefaultGB<UILabel>(11);
        waitingTip = getComponent.GetDefaultGB<UILabel>(12);
        waitingConfirm = getComponent.GetDefaultGB<UILabel>(13);
        recommandList = getComponent.defaultGameObject[14];
        nextFriendListBtn = getComponent.GetDefaultGB<UISprite>(15);
        grid = getComponent.GetDefaultGB<UIGrid>(16);
        findResultTip = getComponent.defaultGameObject[17];
    }

    #region 自定义方法
    /// <summary>
    /// The mediator hides this pair on a successful search and shows it again on each search error
    /// it handles.
    /// </summary>
    public void HideObject()
    {
        recommandList.gameObject.SetActive(false);
        nextFriendListBtn.gameObject.SetActive(false);
    }

    public void ShowObject()
    {
        recommandList.gameObject.SetActive(true);
        nextFriendListBtn.gameObject.SetActive(true);
    }
    #endregion
    /// <summary>
    /// Runs after Awake, so the widgets exist when the mediator's constructor binds its handlers
    /// and requests recommendations. The result tip, the player name with its parent, the waiting
    /// tip, the add button and the sprites all start hidden.
    /// </summary>
    void Start () {
        findResultTip.SetActive(false);
        recommandList.gameObject.SetActive(true);
        nextFriendListBtn.gameObject.SetActive(true);
        ApplicationFacade.GetInstance().RegisterMediator(new FindFriendMediator(FindFriendMediator.NAME, this));
        waitingTip.text = "好友申请已发出，等待对方确认！";
        playerName.gameObject.SetActive(false);
        playerName.transform.parent.gameObject.SetActive(false);
        ShowWaitingTip(false);
        IsHideAddBtn(false);
        SetSpriteEnable(false);
    }

    #region 自定义方法
    /// <summary>
    /// Toggles only the label component; its GameObject stays active.
    /// </summary>
    public void ShowWaitingTip(bool isShow)
    {
        waitingTip.enabled = isShow;
    }

    public void ShowWaitingConfirm(bool isShow)
    {
        waitingConfirm.enabled = isShow;
    }

    public void IsShowFriend(bool isTrue)
    {
        hasFriend.enabled = isTrue;
    }

    /// <summary>
    /// Passing true shows and enables the add button and false hides it. The button's sprite, its
    /// first child's sprite and the BoxCollider that takes clicks all follow the flag.
    /// </summary>
    public void IsHideAddBtn(bool isEnabled)
    {
        addBtn.gameObject.GetComponent<UISprite>().enabled = isEnabled;
        addBtn.gameObject.GetComponent<BoxCollider>().enabled = isEnabled;
        addBtn.transform.GetChild(0).gameObject.GetComponent<UISprite>().enabled = isEnabled;
    }


    /// <summary>
    /// Also hides the single-result tip, so any rebuild of the recommendation list drops the
    /// search-result view.
    /// </summary>
    public void DeleteCurrentRecommandFriendList()
    {
        findResultTip.SetActive(false);
        int count = grid.transform.childCount;
        // Destroy is deferred until frame end, so each row is detached first; the loop walks from the end.
        if (count <= 0) return;
        for (int i = count - 1; i >= 0; i--)
        {
            GameObject child = grid.transform.GetChild(i).gameObject;
            child.transform.parent = null;
            Destroy(child);
        }
        // Removed rows are already detached, so they do not count in this layout pass.
        grid.Reposition();
    }

    /// <summary>
    /// Adds one FriendInfo row per referVO in list order, then lays out the grid. An empty referVOs
    /// list leaves the grid empty.
    /// </summary>
    public void RecommandFriendList(RandomReferResponse result)
    {        
        DeleteCurrentRecommandFriendList();        
        List<RandomReferVO> randomReferList = result.referVOs;

        for (int i = 0; i < randomReferList.Count; i++)
        {
            GameObject cube = Resources.Load("Prefab/Friend/FriendInfo") as GameObject;
            GameObject newGameObject = (GameObject)NGUITools.AddChild(grid.gameObject, cube);
            FriendInfo friendInfoScript = newGameObject.GetComponent<FriendInfo>();
            friendInfoScript.SetRecommandFriendListInfo(randomReferList[i]);            
        }       
        grid.Reposition();
    }

    /// <summary>
    /// Replaces the grid with one row for the search result and places it at local (0, -1, 0)
    /// directly, without calling Reposition.
    /// </summary>
    public void SetInfo(GetNickNameResponse _gnp)
    {
        DeleteCurrentRecommandFriendList();
        findResultTip.SetActive(true);
        GameObject cube = Resources.Load("Prefab/Friend/FriendInfo") as GameObject;
        GameObject newGameObject = (GameObject)NGUITools.AddChild(grid.gameObject, cube);
        FriendInfo friendInfoScript = newGameObject.GetComponent<FriendInfo>();
        friendInfoScript.SetInfo(_gnp);
        newGameObject.transform.localPosition = new Vector3(0f, -1f,0f);
    }

    
    /// <summary>
    /// bg, manSp, carSp, wheelLSp and wheelRSp are toggled together; Start turns them all off.
    /// </summary>
    public void SetSpriteEnable(bool flag)
    {
        bg.GetComponent<UISprite>().enabled = flag;
        manSp.GetComponent<UITexture>().enabled = flag;
        carSp.GetComponent<UITexture>().enabled = flag;
        wheelLSp.GetComponent<UITexture>().enabled = flag;
        wheelRSp.GetComponent<UITexture>().enabled = flag;
    }

    private void SetDriverPosition(Vector2 vec)
    {
        manSp.transform.localPosition = new Vector3(vec.x, vec.y, 0);    
    }
    #endregion

   
    //根据车辆图片名称获取对应的车辆像素坐标位置
    private Vector2 GetDriverIconPosition(string driverIcon)
    {
        Vector2 vec = new Vector2 ();
        if (driverIcon == null)
            return vec;
        switch (driverIcon)
        {
           case "Car1": 
                vec = new Vector2 (75.2f, 6f);
                break;
            case "Car2":
                vec = new Vector2(55f, 22f);
                break;
            case "Car3":
                vec = new Vector2(66.1f, 12.1f);
                break;
            case "Car4":
                vec = new Vector2(50f, 16f);
                break;
            case "Car5":
                vec = new Vector2(46f, 16f);
                break;
            case "Car6":
                vec = new Vector2(29f, 7f);
                break;
            case "Car7":
                vec = new Vector2(46f, 16f);
                break;
            case "Car8":
                vec = new Vector2(60f, 20f);
                break;
            case "Car9":
                vec = new Vector2(41f, 19f);
                break;
            case "Car10":
                vec = new Vector2(52f, 15f);
                break;
            case "Car11":
                vec = new Vector2(52f, 15f);
                break;
        }
        return vec;
    }

    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Removing the mediator registered in Start lets a later popup register a fresh one under the
    /// same NAME.
    /// </summary>
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(FindFriendMediator.NAME);
    }
}
