/*
 * Upgrade prompt shown after a game that picks a car or role upgrade not yet done, and jumps to
 * the Main scene with that screen queued. Awake fetches the label and button from GetCommponent
 * slots 0 and 1; Start fills the text and binds the click. The choice is kept in random, which
 * GoToScene reads to set GuidePayManage's pending special UI.
 */
using UnityEngine;

public class GoToSpecialUI : MonoBehaviour {

	public UILabel content;
	public UIButton btn;

	/// <summary>
	/// 0 means nothing is chosen, 1 means car upgrade and 2 means role upgrade.
	/// </summary>
	int random = 0;
	void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent> ();
		content = gc.GetDefaultGB<UILabel> (0);
		btn = gc.GetDefaultGB<UIButton> (1);
	}

	// Use this for initialization
	void Start () 
	{
		// In PK modes the prompt is hidden, but the text is still set and the button still bound.
		if (PKContent.GetInstance ().isPK || PKContent.GetInstance ().acceptFriendPk) {
			gameObject.SetActive (false);
		}
		OpenSpecialUI ();
		UIEventListener.Get (btn.gameObject).onClick = GoToScene;
	}

	void OpenSpecialUI(){
		if (!GuidePayManage.GetInstance().isUpgradeCar && !GuidePayManage.GetInstance().isUpgradeRole) {
			// Random.Range with ints excludes the upper bound, so this yields 1 or 2.
			random = Random.Range (1, 3);
			if (random == 1) {
				content.text = "升级一下车体";
			} else if (random == 2) {
				content.text = "升级一下角色";
			}
		} else if (!GuidePayManage.GetInstance().isUpgradeCar) {
			random = 1;
			content.text = "升级一下车体";
		} else if (!GuidePayManage.GetInstance().isUpgradeRole) {
			random = 2;
			content.text = "升级一下角色";
		} else {
			gameObject.SetActive (false);
		}
	}

	void GoToScene(GameObject obj){
		AudioMngr.GetInstance ().PlayEffect ("UIEffect/ui_menu_button_01");
		// With random still 0, specialUI is left as it was.
		switch (random) {
		case 1:
			GuidePayManage.GetInstance().specialUI = SpecialUI.UpgradeCarUI;
			break;
		case 2:
			GuidePayManage.GetInstance().specialUI = SpecialUI.UpgradeRoleUI;
			break;
		}
		// This flag and specialUI are set before the scene change so the Main scene can read them.
		GuidePayManage.GetInstance().isShowGuidePay_FinishGame = true;
		ChangeScene.GetInstance().Next("Main");
	}
}
