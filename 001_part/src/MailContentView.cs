/*
 * Displays one mail's text, reward icons and buttons, laid out by the mail's type.
 * MailTitleMediator instantiates the prefab, which runs Awake to pull widget references, and then
 * calls SetMailContentValue to store the response. Start then registers MailContentMediator, sets
 * the button and title sprites, and positions the text and buttons; OnDestroy removes the
 * mediator. Start reads tempResult, so SetMailContentValue has to run before the first frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailContentView : MonoBehaviour {
	public UIButton closeBtn;
	public UIButton confirmBtn;
	public UILabel content;
	public UISprite confirmSprite;
	public GameObject MailContent;//邮件内容背景框
	public GameObject gift;//是否含有礼品（玉米和钻石）
	public UIButton cancelBtn;
	public UISprite cancelSprite;
	public UISprite mailTitle;
	public long mailId;
	/// <summary>
	/// Attachments taken from the response; ShowGift reads them to build the icons.
	/// </summary>
	public List<PropVO> propList;

	[HideInInspector]
	public byte hasProps;
	[HideInInspector]
	public byte mailType;

	[HideInInspector]
	public UILabel awardLabel;//邮件附带物品内容
	/// <summary>
	/// Kept from SetMailContentValue so Start can lay out the content once the mediator exists.
	/// </summary>
	MailInfoResponse tempResult;

	public UIGrid grid;

	public void Awake(){
		Init ();
	}

	void Init(){
		// The indices must match the order of entries set on GetCommponent; awardLabel comes from
		// the gift object's own UILabel.
		GetCommponent _transform = GetComponent<GetCommponent>();
		closeBtn = _transform.GetDefaultGB<UIButton> (0);
		confirmBtn = _transform.GetDefaultGB<UIButton> (1);
		content = _transform.GetDefaultGB<UILabel> (2);
		confirmSprite = _transform.GetDefaultGB<UISprite> (3);
		MailContent = _transform.defaultGameObject [4];
		gift = _transform.defaultGameObject [5];
		grid = _transform.GetDefaultGB<UIGrid> (6);
		cancelBtn = _transform.GetDefaultGB<UIButton> (7);
		cancelSprite = _transform.GetDefaultGB<UISprite> (8);
		mailTitle = _transform.GetDefaultGB<UISprite> (9);
		awardLabel = gift.GetComponent<UILabel> ();
	}

	void Start(){
		// Registering in Start means the buttons from Init are already set when the mediator's
		// constructor attaches click listeners.
		ApplicationFacade.GetInstance ().RegisterMediator (new MailContentMediator (MailContentMediator.NAME, this));
		ShowDifferentBtnName ();
		GetDifferentTypeMailContent (tempResult);
	}

	void OnDestroy(){
		ApplicationFacade.GetInstance ().RemoveMediator(MailContentMediator.NAME);
	}

	public void SetMailContentValue(MailInfoResponse result,byte hasProp){
		tempResult = result;
		mailId =result.mailId;
		hasProps =hasProp;
		propList = result.list;
		mailType = result.type;
		// Runs at once, so the reward icons are built before Start positions the buttons.
		IsHideGift ();
	}

	void IsHideGift(){
		if (hasProps == (byte)0) {
		} else {
			// Mails with attachments lose the close button's sprite and collider, which leaves
			// confirm or cancel as the way out.
			closeBtn.transform.GetComponent<UISprite>().enabled = false;
			closeBtn.transform.GetComponent<BoxCollider>().enabled = false;
			ShowGift();
		}
	}

	void ShowGift(){
		gift.transform.FindChild("GiftTitle").GetComponent<UILabel>().enabled = true;
		// Only propId 1 and 2 get an icon; other ids are skipped, but the grid is still
		// repositioned on each pass.
		for (int i = 0; i < propList.Count; i++) {
			GLogger.LogWarning("propList.CountpropList.CountpropList.Count "+propList.Count);
			switch(propList[i].propId){
				case 1:
					AddNewIcon(i,1);
					break;
				case 2:
					AddNewIcon(i,2);
					break;
			}
			grid.Reposition();
		}
	}

	void AddNewIcon(int i,int tempId){
		GameObject Item = ResManager.Load("Prefab/Main/Icon");
		GameObject go = NGUITools.AddChild(grid.gameObject, Item);
		AwardIcon ai = go.GetComponent<AwardIcon>();
		// Example: a count of 30 gives the label X30.
		string tempText = string.Format("{0}{1}","X",propList[i].count);
		ai.SetIconValue(tempText,NewPropParseXML.GetPropById(tempId).icon);
	}
	
	void GetDifferentTypeMailContent(MailInfoResponse result){
		// Types 0 and 8 hide the confirm button. Types 2, 4 and 5 show cancel on the left and
		// confirm on the right. Types 1, 3, 6, 7 and 9 centre confirm at y -155. Unlisted types
		// keep the prefab layout.
		switch(result.type){
		case 0:
			content.text = result.description;
			content.transform.localPosition = (new Vector3 (0,0,0));
			awardLabel.enabled = false;
			confirmBtn.gameObject.SetActive(false);//确认按钮设置
			break;
		case 1:
			content.text = string.Format ("{0}", result.description);
			confirmBtn.transform.localPosition = (new Vector3 (0,-155,0));
			break;
		case 2:
			content.text =result.description;
			awardLabel.enabled = false;
			content.alignment = NGUIText.Alignment.Center;
			content.transform.localPosition = (new Vector3 (-247,0,0));
			confirmBtn.transform.localPosition = (new Vector3 (147,-155,0));
			cancelBtn.gameObject.SetActive(true);
			cancelBtn.transform.localPosition = (new Vector3 (-117,-155,0));
			break;
		case 3:
			content.text = string.Format ("{0}", result.description);
			confirmBtn.transform.localPosition = (new Vector3 (0,-155,0));
			break;
		case 4:
			content.text =result.description;
			awardLabel.enabled = false;
			content.alignment = NGUIText.Alignment.Center;
			content.transform.localPosition = (new Vector3 (-245,0,0));
			confirmBtn.transform.localPosition = (new Vector3 (147,-155,0));
			cancelBtn.gameObject.SetActive(true);
			cancelBtn.transform.localPosition = (new Vector3 (-117,-155,0));
			break;
		case 5:
			content.text =result.description;
			awardLabel.enabled = false;
			content.transform.localPosition = (new Vector3 (0,0,0));
			confirmBtn.transform.localPosition = (new Vector3 (147,-155,0));
			cancelBtn.gameObject.SetActive(true);
			cancelBtn.transform.localPosition = (new Vector3 (-117,-155,0));
			break;
		case 6:
			content.text = string.Format ("{0}",result.description);
			confirmBtn.transform.localPosition = (new Vector3(0,-155,0));
			break;
		case 7:
			content.text =result.description;
			content.alignment = NGUIText.Alignment.Center;
			content.transform.localPosition = (new Vector3 (-245.1f,0,0));
			awardLabel.enabled = false;
			confirmBtn.transform.localPosition = (new Vector3(0,-155,0));
			break;
		case 8:
			content.text =result.description;
			content.transform.localPosition = (new Vector3(-245,0,0));
			awardLabel.enabled = false;
			confirmBtn.gameObject.SetActive(false);
			break;
		case 9:
			content.text = string.Format ("{0}",result.description);
			confirmBtn.transform.localPosition = (new Vector3(0,-155,0));
			break;
		}
	}

	void ShowDifferentBtnName(){
		// Sets the confirm sprite and the title by type. Type 9 keeps the prefab title, type 7
		// hides the confirm sprite's parent object, and type 0 or any unlisted type changes
		// nothing.
		switch(mailType){
		case 2:
			confirmSprite.spriteName = "接受";
			mailTitle.spriteName = "PK邀请";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 3:
			confirmSprite.spriteName = "领取";
			mailTitle.spriteName = "PK奖励";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 4:
			confirmSprite.spriteName = "接受";
			mailTitle.spriteName = "好友申请";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 1:
			confirmSprite.spriteName = "领取";
			mailTitle.spriteName = "好友膜拜";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 5:
			confirmSprite.spriteName = "接受";
			mailTitle.spriteName = "好友申请";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 6:
			confirmSprite.spriteName = "领取";
			mailTitle.spriteName = "每日排行奖励";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 7:
			confirmSprite.spriteName = "确定";
			confirmSprite.transform.parent.gameObject.SetActive(false);
			mailTitle.spriteName = "PK结果";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 8:
			confirmSprite.spriteName = "领取";
			mailTitle.spriteName = "小组变更通知";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		case 9:
			confirmSprite.spriteName = "领取";
			NGUITools.MakePixelPerfect(mailTitle.transform);
			break;
		}
	}
	
	/// <summary>
	/// Destroying the object triggers OnDestroy, which removes the mediator.
	/// </summary>
	public void DestroySelf (){
		Destroy (this.gameObject);
	}
}
