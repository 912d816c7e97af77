/*
 * One row in the friend list. Awake resolves the widgets from GetCommponent slots and caches the
 * two button sprites. SetLabelValue copies a PlayerFriendVO into the labels, flags and rank
 * display. Start then grays and disables the PK and like buttons whose flag is 1, and makes them
 * white and enabled otherwise. Clicking the row opens the SeePlayerInfo popup for the stored
 * entry.
 */
using UnityEngine;

using PureMVC.Interfaces;

using PureMVC.Patterns;

public class ShowFriendsView : MonoBehaviour 
{
	public UILabel rangeLabel;
	public UISprite First;
	public UISprite Second;
	public UISprite Third;
	public UILabel name;
	public UILabel score;
	public UIButton likeBtn;
	public UIButton pkBtn;
	public UISprite touXiang;
	public long friendID;
	
	/// <summary>
	/// The value 1 means already done; ShowFriendsMediator sends a request only when the value is
	/// 0.
	/// </summary>
	public byte hasPk;
	
	public byte hasWorship;
	
	public UISprite likeBtnSprite;
	public UISprite pkBtnSprite;
	
	
	private PlayerFriendVO tempPlayerFriendVO = null;
	/// <summary>
	/// The value 2 matches SeePlayerInfoView's friend-list code, so the popup receives the friend
	/// flags.
	/// </summary>
	private byte isFriendList = 2;

	/// <summary>
	///初始化组件
	/// </summary>
	public void Awake()
	{
		Init();
		GetButtonSprite();
	}
	
	void Init()
	{
		GetCommponent tempGc = this.GetComponent<GetCommponent>();
		rangeLabel = tempGc.GetDefaultGB<UILabel>(0);
		First = tempGc.GetDefaultGB<UISprite>(1);
		Second = tempGc.GetDefaultGB<UISprite>(2);
		Third = tempGc.GetDefaultGB<UISprite>(3);
		name = tempGc.GetDefaultGB<UILabel>(4);
		score = tempGc.GetDefaultGB<UILabel>(5);
		likeBtn = tempGc.GetDefaultGB<UIButton>(6);
		pkBtn = tempGc.GetDefaultGB<UIButton>(7);
		touXiang = tempGc.GetDefaultGB<UISprite>(8);
	}
	
	void GetButtonSprite()
	{
		likeBtnSprite = likeBtn.gameObject.GetComponent<UISprite>();
		pkBtnSprite = pkBtn.gameObject.GetComponent<UISprite>();
	}
	
	public void SetLikeBtnSpriteColorToGray()
	{
		likeBtnSprite.color = Color.gray;
		likeBtn.defaultColor = Color.gray;
		likeBtn.gameObject.GetComponent<UIButton>().enabled = false;
		
	}
	public void SetPkBtnSpriteColorToGray()
	{
		pkBtnSprite.color = Color.gray;
		pkBtn.defaultColor = Color.gray;
		pkBtn.gameObject.GetComponent<UIButton>().enabled = false;
		
	}

	void Start () 
	{
		UIEventListener.Get(gameObject).onClick = ClickCallback;
		
		// Start reads the flags that SetLabelValue copies, so SetLabelValue must run before the
		// first frame of this row.
		if(hasPk == 1)
		{
			SetPkBtnSpriteColorToGray();
		}
		else
		{
			pkBtnSprite.color = Color.white;
			pkBtn.defaultColor = Color.white;
			pkBtn.gameObject.GetComponent<UIButton>().enabled = true;
		}
		
		if(hasWorship == 1)
		{
			SetLikeBtnSpriteColorToGray();
		}
		else
		{
			likeBtnSprite.color = Color.white;
			likeBtn.defaultColor = Color.white;
			likeBtn.gameObject.GetComponent<UIButton>().enabled = true;
		}
	}

	private void ClickCallback(GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		GameObject prefab = ResManager.Load("Prefab/Friend/SeePlayerInfo");
		// The popup is attached seven parents up, so the row must sit at least that deep in the
		// hierarchy.
		GameObject temp = NGUITools.AddChild(gameObject.transform.parent.parent.parent.parent.parent.parent.parent.gameObject,prefab);
		GameUtils.PopupComponent(temp,null,false,1000);
		SeePlayerInfoView sIView = temp.GetComponent<SeePlayerInfoView>();
		// This passes the entry stored by SetLabelValue, so a click before SetLabelValue passes
		// null.
		sIView.SetFriendInfo(tempPlayerFriendVO,isFriendList);
	}

	public void SetLabelValue(PlayerFriendVO vo, int rangeNum)
	{
		tempPlayerFriendVO = vo;
		
		friendID = vo.friendId;
		hasPk = 	vo.hasPK;
		hasWorship = 	vo.hasWorship;
		name.text = vo.nickName;
		score.text = vo.scoreMax + "";
		friendID = vo.friendId;
		
		
		touXiang.spriteName = NewPropParseXML.GetPropById(vo.driverId[0]).icon;
			
		GLogger.LogWarning("======================================对方PK头像: " + touXiang.spriteName);
		
		// Ranks 1 to 3 activate a medal sprite without touching rangeLabel. Any other rank hides
		// all three medals and prints the number, so rank 4 shows "4".
		switch(rangeNum)
		{
		case 1:
			First.gameObject.SetActive(true);
			First.enabled = true;
			break;
		case 2:
			Second.gameObject.SetActive(true);
			Second.enabled = true;
			break;
		case 3:
			Third.gameObject.SetActive(true);
			Third.enabled = true;
			break;
		default:
			First.enabled = false;
			Second.enabled = false;
			Third.enabled = false;
			rangeLabel.enabled = true;
			rangeLabel.text = rangeNum +"";
			break;
		}
	}

	public void SendPkToFriend()
	{
		// Hands PKContent the friend id, the shown name and the head sprite name set in
		// SetLabelValue.
		PKContent.GetInstance().SetValue(true,friendID,name.text,touXiang.spriteName);
	}
	
}
