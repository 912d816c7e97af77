/*
 * Drives the main-menu settings bar: coin and diamond counters, best score and distance, a
 * slide-out menu with music and sound toggles, an about panel, the story animation and the buy
 * buttons. Awake pulls widgets from the GetCommponent slots. Start wires the click handlers, shows
 * the welcome story on first login and applies a platform user's muted-audio preference. Update
 * then refreshes the currency labels every frame. The audio toggles update the AudioMngr state and
 * the stored Setting values together.
 */
using UnityEngine;

public class SettingCtrl : MonoBehaviour {
	
    public UISprite aboutusBtn;
	public GameObject bgBtn;
	public GameObject efbtn;
	public UISprite help;
	public UISprite setBtn;
	public TweenPosition settingList;
	public GameObject showAnim;
    public GameObject aboutUs;
    public GameObject closeAbout;

    public UILabel cornNum;
    public UILabel diamondNum;

    public UILabel highScore;
    public UILabel highDistance;

    public UIButton buyCornBtn;
    public UIButton buyDiamondBtn;
    public GameObject Corn_Diamond_Sale;

	/// <summary>
	/// True while the menu is closed, so the next onShowMenu opens it; Start sets it to true.
	/// </summary>
	private bool isActive;

	// Use this for initialization
    public void Awake()
    {
        Init();
    }
    void Init()
    {
        GetCommponent commbase = GetComponent<GetCommponent>();

        // Slot indices must match the order of objects in the GetCommponent list on the prefab.
        aboutusBtn = commbase.GetDefaultGB<UISprite>(0);
        bgBtn = commbase.defaultGameObject[1];
        efbtn = commbase.defaultGameObject[2];
        help = commbase.GetDefaultGB<UISprite>(3);
        setBtn = commbase.GetDefaultGB<UISprite>(4);
        settingList = commbase.GetDefaultGB<TweenPosition>(5);
        showAnim = commbase.defaultGameObject[6];
        aboutUs = commbase.defaultGameObject[7];
        closeAbout = commbase.defaultGameObject[8];
        cornNum = commbase.GetDefaultGB<UILabel>(9);
       
        diamondNum = commbase.GetDefaultGB<UILabel>(10);

        highScore = commbase.GetDefaultGB<UILabel>(11);
        highDistance = commbase.GetDefaultGB<UILabel>(12);

        buyCornBtn = commbase.GetDefaultGB<UIButton>(13);
        buyDiamondBtn = commbase.GetDefaultGB<UIButton>(14);
        Corn_Diamond_Sale = commbase.defaultGameObject[15];
    }
	void Start () {
        // The flag is cleared here, so a later Start does not show the welcome story again while
        // the flag stays false.
        if (TempValue.GetInstance().isFirstLogin)
	    {
	        TempValue.GetInstance().isFirstLogin = false ;
            ShowWlecomeAnim();

	    }
        onBuyCornAndDiamondEvent();
		isActive = true;
		UIEventListener.Get(efbtn).onClick=audioChange;
		UIEventListener.Get(bgBtn).onClick=audioChange;
        UIEventListener.Get(showAnim).onClick = showAnimClick;
        // These three use GetComponent rather than UIEventListener.Get, so their objects must
        // already carry a UIEventListener; Get adds one when it is missing.
        setBtn.gameObject.GetComponent<UIEventListener>().onClick = onShowMenu;
        aboutusBtn.gameObject.GetComponent<UIEventListener>().onClick = showAboutUs;
        closeAbout.GetComponent<UIEventListener>().onClick = showAboutUs;
        // Best score and distance are written once here; only coins and diamonds are refreshed in
        // Update.
        SetHighScore();
        SetHighDistance();
        if (PlatformUserInfos.GetInstance().isPlatformLogin)
        {
            // A platform user with music off starts with both background music and sound effects
            // muted, the same as the off branches of audioChange.
            if (!PlatformUserInfos.GetInstance().isOpenMusic)
            {
                bgBtn.GetComponent<UISprite>().spriteName = "Zhujiemian13_Bth";
                AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 0);
                AudioMngr.GetInstance().SetbgMusicIsOn(false);
                Setting.GetInstance().SetbgMusicON(0);

                efbtn.GetComponent<UISprite>().spriteName = "Zhujiemian14_Bth";
                AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 0);
                AudioMngr.GetInstance().SetbgEffectIsOn(false);
                Setting.GetInstance().SetbgEffectON(0);
            }
        
        }
	}
    void ShowWlecomeAnim()
    {
        GameObject ani = ResManager.Load("Prefab/StoryAnim/StoryAnim");
        // The story animation is parented to this object and destroyed when its first UIButton is
        // clicked.
        ani = NGUITools.AddChild(gameObject, ani);
        UIEventListener.Get(ani.GetComponentInChildren<UIButton>().gameObject).onClick = (gb) =>
        {
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
            Destroy(ani); 
        };
    }
    private void showAboutUs(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // Both the about button and the close button call this, so each click swaps the about
        // panel and the settings list between shown and hidden.
        aboutUs.SetActive(!aboutUs.activeSelf);
        settingList.gameObject.SetActive(!settingList.gameObject.activeSelf);
    
    }
	void Update () {
        SetCornNum();
        SetDiamondNum();

	}
    //给购买金币和钻石设置事件
    private void onBuyCornAndDiamondEvent()
    {
        UIEventListener.Get(buyCornBtn.gameObject).onClick = onBuyBtn;
        UIEventListener.Get(buyDiamondBtn.gameObject).onClick = onBuyBtn;
    }
    //弹出、隐藏菜单事件
	void onShowMenu(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");	
		// Opening the menu also refreshes the two toggle sprites so they match the current
		// AudioMngr state.
		if(isActive==true)
		{
			settingList.PlayForward();
            SetMusicEffectIcon();
		}
		else
		{
			settingList.PlayReverse();
		}
		isActive=!isActive;
	}
    //判断背景音乐和音效按钮应显示的图标
    void SetMusicEffectIcon()
    {
        if (AudioMngr.GetInstance().bgMusicON)
        {
            bgBtn.GetComponent<UISprite>().spriteName = "Zhujiemian06_Bth";
        }
        else
        {
            bgBtn.GetComponent<UISprite>().spriteName = "Zhujiemian13_Bth";
        }
        if (AudioMngr.GetInstance().bgEffectON)
        {
            efbtn.GetComponent<UISprite>().spriteName = "Zhujiemian05_Bth";
        }
        else
        {
            efbtn.GetComponent<UISprite>().spriteName = "Zhujiemian14_Bth";
        }
        
    }
    //改变背景音乐和音效的图标
	public void audioChange(GameObject gb)
    {
       // Each branch flips one channel. Turning it off sets volume 0, clears the flag and stores 0
       // in Setting; turning it on sets volume 10, sets the flag and stores 1.
       if(gb==bgBtn.gameObject)
       {
           if (AudioMngr.GetInstance().bgMusicON==true)
           {
               bgBtn.GetComponent<UISprite>().spriteName = "Zhujiemian13_Bth";
               AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 0);
               AudioMngr.GetInstance().SetbgMusicIsOn(false);
               Setting.GetInstance().SetbgMusicON(0);
           }
           else
           {
               bgBtn.GetComponent<UISprite>().spriteName = "Zhujiemian06_Bth";
               AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 10);
               AudioMngr.GetInstance().SetbgMusicIsOn(true);
               Setting.GetInstance().SetbgMusicON(1);
           }
       }
       else if(gb==efbtn.gameObject)
       {
           if (AudioMngr.GetInstance().bgEffectON==true)
           {
               efbtn.GetComponent<UISprite>().spriteName = "Zhujiemian14_Bth";
               AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 0);
               AudioMngr.GetInstance().SetbgEffectIsOn(false);
               Setting.GetInstance().SetbgEffectON(0);
           }
           else
           {
               efbtn.GetComponent<UISprite>().spriteName = "Zhujiemian05_Bth";
               // The effect volume is also written directly here before SetVolume is called.
               AudioMngr.GetInstance().efVolume = 10;
               AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 10);
               AudioMngr.GetInstance().SetbgEffectIsOn(true);
               Setting.GetInstance().SetbgEffectON(1);
           }
       
       }
    }
	public void showAnimClick(GameObject gb)
    {
        if(gb == showAnim)
        {
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");	
            GameObject ani = ResManager.Load("Prefab/StoryAnim/StoryAnim");
            // Unlike the welcome story, this copy is parented two levels up, to the grandparent of
            // this object.
            ani = NGUITools.AddChild(transform.parent.parent.gameObject, ani);
            UIEventListener.Get(ani.GetComponentInChildren<UIButton>().gameObject).onClick = (obj) =>
            {
                AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");	
                Destroy(ani);    
            };
        }
        
    }

    public void SetCornNum()
    {
        cornNum.text = UserInfos.GetInstance().cornNum.ToString();
    }
    public void SetDiamondNum()
    {
        diamondNum.text = UserInfos.GetInstance().diamondNum.ToString();
    }
    public void SetHighScore()
    {
        highScore.text = UserInfos.GetInstance().highScore.ToString();
    }
    public void SetHighDistance()
    {
        highDistance.text = UserInfos.GetInstance().highDistance.ToString();
    }
    void onBuyBtn(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");	
        // Buttons are told apart by name, so the coin and diamond buttons need different names.
        // The popup is opened with 1 for coins and 2 for diamonds.
        if (ob.name == buyCornBtn.name)
        {
            Corn_Diamond_Sale.SetActive(true);
            Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>().show(1);
        }
        else if (ob.name == buyDiamondBtn.name)
        {
            Corn_Diamond_Sale.SetActive(true);
            Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>().show(2);        
        }
    }

}
