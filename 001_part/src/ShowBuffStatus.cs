/*
 * Status icon entry. SetStatusIcon sets the sprite and flags shock for the "Element2_icon" sprite.
 * DestroySelf runs the parent's refresh callback before destroying the object.
 */
using UnityEngine;

public class ShowBuffStatus : MonoBehaviour {

	public UISprite statusIcon;
	public TweenAlpha tweenAlpha;
	public UILabel content;
	public RefreshParentGrid refreshGrid;
	public delegate void RefreshParentGrid();
	public float currentTime = 180;
	private bool isExtraStatus = false;//是否是道具飞行状态计时
	private bool isShock = false;
	private int fleshTime = 30;
	private int zero = 0;
	public ShowBuffStatus()
	{
	}

	public void Awake()
	{
		Init();
	}

	void Init()
	{
		GetCommponent gcmp = GetComponent<GetCommponent>();
		statusIcon = gcmp.GetDefaultGB<UISprite>(0);
		content = gcmp.GetDefaultGB<UILabel>(1);
		tweenAlpha = gameObject.GetComponent<TweenAlpha>();
	}
	
	public void SetStatusIcon(string _name)
	{
		statusIcon.spriteName = _name;
		statusIcon.alpha = 255f;
		ChooseStatusIcon(statusIcon.spriteName);
	}

	void ChooseStatusIcon(string name)
	{
		switch (name) {
			case "Element2_icon":
			isShock = true;
		break;

		default :

		break;
		}
	}

	void Start()
	{
		// The fade tween is disabled at start, so it plays only once something enables it.
		tweenAlpha.enabled = false;
	}
	
	void DestroySelf()
	{
		// The callback is optional and runs before the object is destroyed.
		if(refreshGrid != null)
		{
			refreshGrid();
		}
		Destroy (gameObject);
	}
}
