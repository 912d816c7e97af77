/*
 * Popup that shows the player's group and a countdown to the end of the local day, refreshed every
 * frame. Awake takes the title label and close button from GetCommponent slots 0 and 1, and Start
 * wires the button's click. Update recomputes hours, minutes and seconds left from DateTime.Now
 * and zero-pads each one. Closing plays a click sound, unregisters the popup and destroys the
 * object.
 */
using System;
using UnityEngine;

public class AwardRule : MonoBehaviour 
{
    //--------------------------------------------主函数定义区--------------------------------------------
    #region +主函数定义区
	public UILabel labelTitle;

    public UISprite closeBtn;
	public int currentGroup;
	
	int Hour;
	int Minute;
	int Second;
	string hour = "";
	string minute = "";
	string second = "";

    #region -主函数定义区 MonoBehaviour-
    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        this.Init();
    }

    void Init()
    {
        GetCommponent component = gameObject.GetComponent<GetCommponent>();

        labelTitle = component.GetDefaultGB<UILabel>(0);
        closeBtn = component.GetDefaultGB<UISprite>(1);
    }
    /// <summary>
    /// 在初始化之后
    /// </summary>
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = CloseHandle;
    }

    void CloseHandle(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GameUtils.removePopupComponent(this.gameObject);
		Destroy(this.gameObject);
    }
	//设置当前分组
	public void SetCurrenGroup(int gruop)
	{
		currentGroup = gruop;
	}
	int GetCurrentGruop()
	{
		return currentGroup;
	}
	//计算时间
	void Update()
	{
		if(DateTime.Now.Hour>=12&&DateTime.Now.Hour<=24)
		{
			// Hours left are 23 minus the current hour. At 14:05:30 this gives 9, and with the 54
			// minutes and 29 seconds below it, the label shows 09:54:29.
			Hour = Mathf.Abs(24 - DateTime.Now.Hour -1);
			
			if(Hour>=0&&Hour<=9)
			{
				hour = string.Format("0{0}",Hour);
			}
			else
			{
				hour = Hour.ToString();
			}
		}
		else
		{
			Hour = Mathf.Abs(24 - DateTime.Now.Hour -1);
			
			if(Hour>=0&&Hour<=9)
			{
				hour = string.Format("0{0}",Hour);
			}
			else
			{
				hour = Hour.ToString();
			}
		}
		Minute = 59 - DateTime.Now.Minute;
		if(Minute>=0&&Minute<=9)
		{
			minute = string.Format ("0{0}",Minute);
		}
		else 
		{
			minute = Minute.ToString();
		}
		
		Second = 59-DateTime.Now.Second;
		if(Second>=0&&Second<=9)
		{
			second = string.Format ("0{0}",Second);
		}
		else 
		{
			second = Second.ToString ();
		}
		// The group shown comes from UserInfos.playerCurrentGruop, not from the currentGroup field
		// that SetCurrenGroup writes.
		labelTitle.text = "我的分组：" + "第"+UserInfos.GetInstance().playerCurrentGruop+"组"+"（"+hour+":"+minute+":"+second+"后结算" +"）";
	}
    #endregion
    #endregion
}
