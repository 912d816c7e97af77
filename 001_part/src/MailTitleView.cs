/*
 * Shows one mail row in the list. SetValue copies a PlayerMailVO into the row, and Start then
 * hides the attachment icon when there are no attachments and shows the read or not-read marker.
 * SetValue must run before Start, which reads hasProps and readStatus.
 */
using UnityEngine;

public class MailTitleView : MonoBehaviour {
	public UIButton mailTitleBtn;
	public UISprite icon;
	public UILabel title;
	public UISprite read;
	public UISprite notRead;
	
	[HideInInspector]
	public byte type;
	[HideInInspector]
	public long mailId;
	[HideInInspector]
	public byte hasProps;
	[HideInInspector]
	public byte readStatus;
	
	void Awake(){
		Init ();
	}
	
	void Init(){
		GetCommponent _transform = gameObject.GetComponent<GetCommponent> ();
		// The indices must follow the order of entries set on GetCommponent.
		mailTitleBtn = _transform.GetDefaultGB<UIButton> (0);
		icon = _transform.GetDefaultGB<UISprite> (1);
		title = _transform.GetDefaultGB<UILabel> (2);
		read = _transform.GetDefaultGB<UISprite> (3);
		notRead = _transform.GetDefaultGB<UISprite> (4);
	}
	
	void Start(){
		HasProp ();
		IsRead (readStatus);
	}
	
	public void SetValue(PlayerMailVO mail){
		type = mail.type;
		title.text = mail.title;
		mailId = mail.mailId;
		hasProps = mail.hasProps;
		readStatus = mail.readStatus;
	}
	
	void HasProp(){
		if (hasProps == 0) {
			icon.enabled = false;
		}
	}
	
	public void IsRead(byte isRead){
		// readStatus 0 (not read) shows the not-read frame and 1 the read frame; any other value
		// leaves the markers unchanged.
		if (isRead ==0) {
			// Unread rows swap the icon sprite; read rows reactivate the icon object without
			// changing its sprite.
			icon.spriteName = "Zhujiemian21_D";
			read.gameObject.SetActive(false);
			notRead.gameObject.SetActive(true);
		} else if(isRead ==1) {
			icon.gameObject.SetActive(true);
			read.gameObject.SetActive(true);//读取状态框
			notRead.gameObject.SetActive(false);//未读取状态框
		}
	}
}
