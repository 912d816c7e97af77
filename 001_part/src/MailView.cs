/*
 * Holds the mail window's two tabs, system and friend, each a grid of MailTitleView rows. Start
 * registers MailMediator and OnDestroy removes it. The public methods are called from outside to
 * clear the grids, toggle the empty-list tips and the friend accept button, and show a red point
 * on a tab while any row in its grid is unread.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailView : MonoBehaviour {
	public GameObject SystemGrid;
	public GameObject FriendGrid;
	public UIButton CloseBtn;
	public UIButton SystemAcceptBtn;
	public UIButton FriendAcceptBtn;
	public UILabel NoSystemMailTips;
	public UILabel NoFriendMailTips;
	public UIToggle systemTab;
	public UIToggle friendTab;
	public UISprite SystemRedPoint;
	public UISprite FriendRedPoint;
	public bool isSystem = false;
	public bool isFriend = false;
	/// <summary>
	/// Ids of the unread rows found by the last ShowSystemRedPoint or ShowFriendRedPoint scan; only
	/// their count is used.
	/// </summary>
	List<long> readSystemCount = new List<long> ();
	List<long> readFriendCount = new List<long> ();
	
	public void Awake (){
		Init ();
	}
	
	void  Init (){
		GetCommponent _transform = GetComponent<GetCommponent>();
		SystemGrid = _transform.defaultGameObject [0];
		FriendGrid = _transform.defaultGameObject [1];
		CloseBtn = _transform.GetDefaultGB<UIButton> (2);
		SystemAcceptBtn = _transform.GetDefaultGB<UIButton> (3);
		FriendAcceptBtn = _transform.GetDefaultGB<UIButton> (4);
		NoSystemMailTips = _transform.GetDefaultGB<UILabel> (5);
		NoFriendMailTips = _transform.GetDefaultGB<UILabel> (6);
		systemTab = _transform.GetDefaultGB<UIToggle> (7);
		friendTab = _transform.GetDefaultGB<UIToggle> (8);
		SystemRedPoint = _transform.GetDefaultGB<UISprite> (9);
		FriendRedPoint = _transform.GetDefaultGB<UISprite> (10);

	}
	
	void Start (){
		ApplicationFacade.GetInstance().RegisterMediator (new MailMediator(MailMediator.NAME,this));
		NoSystemMailTips.text = "没有新的系统消息!";
		NoFriendMailTips.text = "没有新的好友消息!";
		// The system accept button starts hidden, and nothing in this class shows it again.
		SystemAcceptBtn.gameObject.SetActive(false);
	}

	public void ShowSystemRedPoint (){
		if (SystemGrid.transform.childCount > 0) {//如果当前有系统消息，则显示红点
			// Cleared on each scan so ids from earlier scans don't keep the red point on.
			readSystemCount.Clear ();
			for (int i = 0; i < SystemGrid.transform.childCount; i++) {
				MailTitleView mailTemp = SystemGrid.transform.GetChild (i).GetComponent<MailTitleView> ();
				if (mailTemp.readStatus == 0) {
					// Rows are renamed by read state, 0 for unread and 1 for read, before the grid
					// is flagged to reposition on its next update.
					mailTemp.transform.name = "systemMail0";
					readSystemCount.Add (mailTemp.mailId);
				} else {
					mailTemp.transform.name = "systemMail1";
				}
			}
			SystemGrid.GetComponent<UIGrid> ().repositionNow = true;
			// Example: three rows with readStatus 1, 0 and 1 collect one id, so the red point
			// shows.
			if (readSystemCount.Count > 0) {
				IsShowSystemRedPoint(true);
			} else {
				IsShowSystemRedPoint(false);
			}
		} else {
			IsShowSystemRedPoint(false);
		}
	}

	public void ShowFriendRedPoint (){
		if (FriendGrid.transform.childCount > 0) {
			readFriendCount.Clear ();
			for (int i = 0; i < FriendGrid.transform.childCount; i++) {
				MailTitleView mailTemp = FriendGrid.transform.GetChild (i).GetComponent<MailTitleView> ();
				if (mailTemp.readStatus == 0) {
					mailTemp.transform.name = "friendMail0";
					readFriendCount.Add (mailTemp.mailId);
				} else {
					mailTemp.transform.name = "friendMail1";
				}
			}
			FriendGrid.GetComponent<UIGrid>().repositionNow = true;
			if (readFriendCount.Count > 0) {
				IsShowFriendRedPoint(true);
			} else {
				IsShowFriendRedPoint(false);
			}
		} else {
			IsShowFriendRedPoint (false);
		}
	}

	public void IsSystemMailNum(){
		if (SystemGrid.transform.childCount == 0) {
			NoSystemMailTips.enabled = true;
		} else {
			NoSystemMailTips.enabled = false;
		}
	}

	public void IsFriendMailNum(){
		// The accept button is shown only while the friend grid has rows.
		if (FriendGrid.transform.childCount == 0) {
			NoFriendMailTips.enabled = true;
			FriendAcceptBtn.gameObject.SetActive(false);
		} else {
			NoFriendMailTips.enabled = false;
			FriendAcceptBtn.gameObject.SetActive(true);
		}
	}

	public void IsShowSystemRedPoint(bool isShow){
		SystemRedPoint.enabled = isShow;
	}

	public void IsShowFriendRedPoint(bool isShow){
		FriendRedPoint.enabled = isShow;
	}

	public void IfMailCountIsZero(){
		FriendAcceptBtn.gameObject.SetActive (false);
	}
	
	public void IfMailCountIsNotZero(){
		// Because the button is activated last, it ends up visible even when IsFriendMailNum has
		// just hidden it for an empty grid.
		IsFriendMailNum ();
		IsSystemMailNum ();
		FriendAcceptBtn.gameObject.SetActive (true);
	}
	
	void OnDestroy(){
		ApplicationFacade.GetInstance ().RemoveMediator(MailMediator.NAME);
	}
	
	public void ClearSystemGridItems(){
		GameUtils.ClearUIGrideList (SystemGrid, SystemGrid.GetComponent<UIGrid> ());
	}
	
	public void ClearFriendGridItems(){
		GameUtils.ClearUIGrideList (FriendGrid, FriendGrid.GetComponent<UIGrid> ());
	}

	public void DestroySelf(){
		Destroy (this.gameObject);
	}

}
