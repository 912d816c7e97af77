/*
 * View for a pay-guide popup with a text label, close and open buttons and a "don't show again"
 * toggle. Awake reads its widgets from GetCommponent slots 0 to 4, Start registers a
 * GuidePayNewViewMediator that binds the buttons, and OnDestroy removes that mediator again.
 * Callers set the text and target screen through SetLabelValue and may put in a callback to run on
 * close.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class GuidePayNewView : MonoBehaviour
{
	public UILabel content;
	public UIButton closeBtn;
	public UIButton openBtn;
	public UIToggle toggle;
    public UISprite checkMark;

	public GuidePayTipCallBack guidePayTipCallBack;
	/// <summary>
	/// Called by the mediator when the popup is closed.
	/// </summary>
	public delegate void GuidePayTipCallBack();

	/// <summary>
	/// Decides what the toggle stores and what the open button does; None makes both do nothing.
	/// </summary>
	public SpecialUI openSpecialUIType = SpecialUI.None;

	void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent> ();
		content = gc.GetDefaultGB<UILabel> (0);
		closeBtn = gc.GetDefaultGB<UIButton> (1);
		openBtn = gc.GetDefaultGB<UIButton> (2);
		toggle = gc.GetDefaultGB<UIToggle> (3);
        checkMark = gc.GetDefaultGB<UISprite>(4);
	}

	public void SetLabelValue(string contents,SpecialUI type){
		content.text = contents;
		openSpecialUIType = type;
	}

	void Start (){
		toggle.value = false;
		// The mediator is registered under a fixed name, so only one popup can be live at a time.
		ApplicationFacade.GetInstance ().RegisterMediator (new GuidePayNewViewMediator(GuidePayNewViewMediator.NAME ,this));
	}

	public void DestroySelf(){
		Destroy (this.gameObject);
	}

	void OnDestroy(){
		// Removing the mediator by name frees NAME so that the next popup can register its own.
		ApplicationFacade.GetInstance ().RemoveMediator (GuidePayNewViewMediator.NAME);
	}


}
