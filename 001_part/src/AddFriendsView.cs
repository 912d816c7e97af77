/*
 * Wires one button so that a click loads the AddFriends prefab, attaches it under this object's
 * fifth ancestor and hands it to GameUtils.PopupComponent.
 */
using UnityEngine;

public class AddFriendsView : MonoBehaviour {

    public UIButton addBtn;

    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// Runs from Awake, so addBtn is filled before Start attaches the click handler to it.
    /// </summary>
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        addBtn = getCommponent.GetDefaultGB<UIButton>(0);
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(addBtn.gameObject).onClick = AddsHandeler;
	}
	
    #region 自定义方法
    private void AddsHandeler(GameObject ob)
    {
        GameObject cube = ResManager.Load("Prefab/Friend/AddFriends");
        GameObject tmpObj = NGUITools.AddChild(gameObject.transform.parent.parent.parent.parent.parent.gameObject, cube);
        FindFriendView findFriend = tmpObj.GetComponent<FindFriendView>(); 
        GameUtils.PopupComponent(tmpObj);
    }
    #endregion
}
