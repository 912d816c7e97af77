/*
 * Fills one row of a ranking list from a PlayerRankingResult: the place number, the nickname, the
 * best score and an icon looked up from the first driver id. Awake takes the widgets by index from
 * the GetCommponent component, so the row object must carry it with the matching order. Clicking
 * the row's button plays a sound and opens a player-info popup for the stored result, so SetInfo
 * has to run before any click. The medal methods switch between the three top-place sprites and
 * the plain number.
 */
using UnityEngine;

public class Range : MonoBehaviour {

	public UILabel rangeLabel;

	public UISprite First;
	public UISprite Second;
	public UISprite Third;
	//姓名
	public UILabel nameLabel;
	//分数
	public UILabel score;
	//显示道具
	public UIButton showItem;

	public UISprite touXiang;

	private PlayerRankingResult prr = null;
	private byte isRangeList = 1;

    private void Awake() {
		Init();
    }

    private void Init() {
        var gc = this.gameObject.GetComponent<GetCommponent>();
        rangeLabel = gc.GetDefaultGB<UILabel>(0);
		First = gc.GetDefaultGB<UISprite>(1);
		Second = gc.GetDefaultGB<UISprite>(2);
		Third = gc.GetDefaultGB<UISprite>(3);
		nameLabel = gc.GetDefaultGB<UILabel>(4);
		score = gc.GetDefaultGB<UILabel>(5);
		showItem = gc.GetDefaultGB<UIButton>(6);
		touXiang = gc.GetDefaultGB<UISprite>(7);
    }

    // Use this for initialization
	void Start () {
		UIEventListener.Get(showItem.gameObject).onClick = ClickHandler;
	}
	
	public void SetInfo(PlayerRankingResult _prr,int _sort){
		prr = _prr;
		// The local player's own row gets a different background sprite, and nothing here changes
		// it back.
		if(prr.playerId==UserInfos.GetInstance().playersId){
			transform.GetComponent <UISprite >().spriteName="Zhujiemian27_D";
		}

		rangeLabel.text = _sort.ToString();
		nameLabel.text = prr.nickName;
		score.text = prr.scoreMax.ToString ();
		// Only driverId[0] is read, so the list must hold at least one id.
		touXiang.spriteName=NewPropParseXML.GetPropById(prr.driverId[0]).icon;
	}

	private void ClickHandler(GameObject ob){
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		ShowPlayerFriendInfo();
	}

	private void ShowPlayerFriendInfo(){
		GameObject prefab = ResManager.Load("Prefab/Friend/SeePlayerInfo");
		// Climbs seven parent levels so the popup is attached far above the row rather than inside
		// it. This depends on the row's exact nesting depth in the list.
		GameObject newCd = NGUITools.AddChild(gameObject.transform.parent.parent.parent.parent.parent.parent.parent.gameObject,prefab);
		GameUtils.PopupComponent(newCd, null, false, 1000);
		SeePlayerInfoView popupObj = newCd.GetComponent<SeePlayerInfoView>();  
		popupObj.SetRangeInfo(prr,isRangeList);
	}

	public void FirstIcon(){
		First.gameObject.SetActive(true);
		First.enabled=true;
	}
	public void SecondIcon(){
		Second.gameObject.SetActive(true);
		Second.enabled=true;
	}
	public void ThirdIcon(){
		Third.gameObject.SetActive(true);
		Third.enabled=true;
	}
	/// <summary>
	/// Hides all three medal sprites and shows the plain place number instead.
	/// </summary>
	public void DefaultIcon(int count){
		this.First.enabled = false;
		this.Second.enabled = false;
		this.Third.enabled = false;
		rangeLabel.enabled=true;
		rangeLabel.text = count.ToString();
	}
}
