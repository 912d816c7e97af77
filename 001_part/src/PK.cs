/*
 * Shows the two-player result panel that FinishGameMediator adds to the result screen. Awake takes
 * its widgets from the GetCommponent slots, and Start loads the VS texture and wires the close
 * button, which destroys the panel. SetLabelValue fills it for a sent challenge and
 * SetAcceptPKValue for an accepted one.
 */
using UnityEngine;

//在结算界面点击PK按钮显示的界面
public class PK : MonoBehaviour {
	public UILabel Player1Name;
	public UILabel Player1Score;
	public UISprite Player1Icons;

	public UILabel Player2Name;
	public UILabel Player2Score;
	public UISprite Player2Icon;

	public UISprite Waiting;//等待..界面
	public UIButton closeBtn;//关闭界面按钮

	public UITexture VS;
	private void Awake() {
		Init ();
	}

	private void Init() {


		GetCommponent com = GetComponent<GetCommponent> ();

		Player1Name = com.GetDefaultGB<UILabel> (0);
		Player1Score = com.GetDefaultGB<UILabel> (1);
		Player1Icons = com.GetDefaultGB<UISprite> (2);

		Player2Name = com.GetDefaultGB<UILabel> (3);
		Player2Score = com.GetDefaultGB<UILabel> (4);
		Player2Icon = com.GetDefaultGB<UISprite> (5);

		Waiting = com.GetDefaultGB<UISprite> (6);
		closeBtn = com.GetDefaultGB<UIButton> (7);

		VS = com.GetDefaultGB<UITexture> (8);
	}

	void Start() {
		VS.mainTexture = Resources.Load ("CommonTexture/Jiesuan02_D") as Texture;
		UIEventListener.Get(closeBtn.gameObject).onClick = CloseHandler;

	}

	private void CloseHandler(GameObject ob) {
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Fills only the local player's score; the opponent's score label keeps whatever text it
	/// already has. isActive switches the waiting sprite on or off.
	/// </summary>
	public void SetLabelValue(string str1, string str2, long Id, string str3,bool isActive) {
		Player1Name.text = str1;
		Player1Icons.spriteName = UserInfos.GetInstance().playerTouXiangName;
		Player2Name.text = str2;
		Player1Score.text = str3;
		Player2Icon.spriteName = PKContent.GetInstance().TouXiangName;
		Waiting.gameObject.SetActive(isActive);
	}

	/// <summary>
	/// The opponent's icon comes from the prop table entry whose id equals Id, which
	/// FinishGameMediator passes as the sender's driver id.
	/// </summary>
	public void SetAcceptPKValue(string str1, string str2, string str3, string str4, int Id) {
		Player1Name.text = str1;
		Player2Name.text = str2;
		Player1Icons.spriteName = UserInfos.GetInstance ().playerTouXiangName;
		Player1Score.text = str3;
		Player2Score.text = str4;
		Player2Icon.spriteName = NewPropParseXML.GetPropById(Id).icon;
	}

}
