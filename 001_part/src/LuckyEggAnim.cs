/*
 * Shows a drawn lucky egg as a popup and flies it away when tapped. Awake pulls the widgets from a
 * GetCommponent holder by index, SetLuckyIcon fills the icon and label from a LuckyEgg, and Start
 * registers a LuckyEggAnimMediator and wires the close sprite's click. A click hides the controls,
 * then moves, shrinks and fades the popup toward the object tagged "MainGoo" before a delayed
 * DestroySelf, and OnDestroy unregisters the mediator.
 */
using UnityEngine;
using System.Collections;

public class LuckyEggAnim : MonoBehaviour {
	public UISprite luckyIcon;
	public UILabel luckyLabel;
	//背景图（光束）
	public UITexture backgroundAnim;
	public UILabel tips;
	public UISprite close;

	//lucky获得
	public LuckyEgg luckyEggs;

	public TweenAlpha tweenAlpha;
    public delegate void ShowFlag();
    //事件标志
    public ShowFlag showFlag;

	public void Awake() {
		Init();
	}

	private void Init() {
		GetCommponent getComponet = GetComponent<GetCommponent>();
		luckyIcon = getComponet.GetDefaultGB<UISprite>(0);
		luckyLabel = getComponet.GetDefaultGB<UILabel>(1);
		backgroundAnim = getComponet.GetDefaultGB<UITexture>(2);
		tips = getComponet.GetDefaultGB<UILabel>(3);
		close = getComponet.GetDefaultGB<UISprite>(4);

		tweenAlpha = luckyIcon.gameObject.GetComponent<TweenAlpha>();
	}

	public void SetLuckyIcon(LuckyEgg luckyEgg) {
		luckyEggs = luckyEgg;
		ShowScoreLabel(luckyEgg.type);
		switch(luckyEgg.name)
		{
			case "DoubleScore":
			luckyIcon.spriteName = "DoubleScore";
			break;
			case "CarFlyFlag":
			luckyIcon.spriteName = "ShowCarFly";
			break;
			case "DeadFly":
			luckyIcon.spriteName = "ShowDeadFly";
			break;
			case "DoubleCorn":
			luckyIcon.spriteName = "ShowCorn";
			break;
		}
	}

	private void ShowScoreLabel(int type)
	{
		// Values follow the types LuckyEggRandomWeight assigns: 1–2 score, 3–5 corn, 6–12 opening
		// car fly, 13–17 death sprint; any other value keeps the old label text.
		switch(type){
			case 1:
				luckyLabel.text = "本局得分*1.5";
			break;
			case 2:
				luckyLabel.text = "本局得分*2";
			break;
			case 3:
				luckyLabel.text = "本局玉米收益*1.5";
			break;
			case 4:
				luckyLabel.text = "本局玉米收益*2";
			break;
			case 5:
				luckyLabel.text = "本局玉米收益*3";
			break;
			case 6:
				luckyLabel.text = "开场飞车200m";
			break;
			case 7:
				luckyLabel.text = "开场飞车400m";
			break;
			case 8:
				luckyLabel.text = "开场飞车600m";
			break;
			case 9:
				luckyLabel.text = "开场飞车800m";
			break;
			case 10:
				luckyLabel.text = "开场飞车1000m";
			break;
			case 11:
				luckyLabel.text = "开场飞车1500m";
			break;
			case 12:
				luckyLabel.text = "开场飞车3000m";
			break;
			case 13:
				luckyLabel.text = "死亡冲刺200m";
			break;
			case 14:
				luckyLabel.text = "死亡冲刺400m";
			break;
			case 15:
				luckyLabel.text = "死亡冲刺600m";
			break;
			case 16:
				luckyLabel.text = "死亡冲刺800m";
			break;
			case 17:
				luckyLabel.text = "死亡冲刺1000m";
			break;
		}
	}

	void Start () {
        //注册LuckyEggAnimMediator	
        ApplicationFacade.GetInstance().RegisterMediator(new LuckyEggAnimMediator(LuckyEggAnimMediator.NAME, this));
        tips.text = "点击任意地方继续";

		UIEventListener.Get(close.gameObject).onClick = CloseHandler;

	}

	private void CloseHandler(GameObject ob) {
		//关闭按钮、其他点击无效
		close.enabled = false;
		backgroundAnim.enabled = false;
		tips.enabled = false;
		//获取menu金币的位置并走过去
		Transform menuGoo = GameObject.FindGameObjectWithTag("MainGoo").transform;
		tweenAlpha.enabled = true;
		// The target is MainGoo's local position with z set to 0; move and scale both take 0.5 s
		// linearly, and the scale ends at 30% of its current value.
		iTween.MoveTo(gameObject, iTween.Hash(
			"time", 0.5f,
			"islocal", true,
			"position", new Vector3(menuGoo.localPosition.x, menuGoo.localPosition.y, 0),
			"EaseType", "linear"));
		iTween.ScaleTo(gameObject,iTween.Hash(
			"time",0.5f,
			"x", gameObject.transform.localScale.x * 0.3f,
			"y", gameObject.transform.localScale.y * 0.3f,
			"EaseType", "linear"
			));
		// The coroutine is started by name, so renaming destrorss breaks this call without a
		// compile error; its 0.42 s wait ends before the 0.5 s tweens do.
		StartCoroutine("destrorss");

	}

	IEnumerator destrorss() {
		yield return new WaitForSeconds(0.42f);
		DestroySelf();
	}

    /// <summary>
    /// With no showFlag subscriber, nothing is notified or destroyed, and the popup stays on screen
    /// with its controls already hidden.
    /// </summary>
    public void DestroySelf()
    {
        //移动到头像点击删除
        if (showFlag != null)
        {
            showFlag();
            Destroy(gameObject);
        }
    }

	void OnDestroy() {
		ApplicationFacade.GetInstance().RemoveMediator(LuckyEggAnimMediator.NAME);
	}
}
