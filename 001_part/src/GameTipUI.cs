/*
 * Shows a one-time skill hint for the current driver. SkillDescribe takes the part of CarConfig's
 * driverIcon before the first underscore and, if that driver's GameGuideManage counter is 1, fills
 * the tip labels and clears the counter. For drivers 2 to 6, SkillTipsContent shows the skill
 * panel for three seconds, which Update counts down before hiding it; Driver1 only sets the label
 * text and keeps the panel hidden.
 */
using UnityEngine;

public class GameTipUI : MonoBehaviour {

	public UILabel skill1Tip;
	public UILabel skill2Tip;
	public GameObject skillOb;

	private float time = 0f;
	private bool isShowTime = false;


	void Awake () {
		Init ();
	}
	
	void Init () {
		GetCommponent mComp = GetComponent<GetCommponent>();
		this.skill1Tip = mComp.GetDefaultGB<UILabel>(0);
		this.skill2Tip = mComp.GetDefaultGB<UILabel>(1);
		this.skillOb = mComp.defaultGameObject [4];
	}
		
	void Start () {
		skillOb.SetActive (false);
	}

	public void ShowSkillTips()
	{
		SkillDescribe ();
	}

	void Update()
	{
		ShowTime2 ();
	}

	void ShowTime2()
	{
		if(isShowTime)
		{
			// Uses scaled time, so the countdown stalls while Time.timeScale is 0.
			time -= Time.deltaTime;
			if(time <=0)
			{
				isShowTime = false;
				skillOb.SetActive(false);
			}
		}
	}
	
	void SkillDescribe()
	{
		// E.g. a driverIcon of "Driver3_x" gives a[0] = "Driver3"; any prefix other than Driver1
		// to Driver6 changes nothing.
		string[] a = CarConfig.GetInstance ().driverIcon.Split ('_');
		switch (a [0]) 
		{
		case "Driver1":
			if(GameGuideManage.GetInstance().drive1Skill_Guide == 1)
			{
				skillOb.SetActive (false);
				skill1Tip.text = "这是释放技能的按钮，但这个角色没有技能。";
				skill2Tip.gameObject.SetActive (false);
				GameGuideManage.GetInstance().drive1Skill_Guide = 0;
			}
			break;
		case "Driver2":
			if(GameGuideManage.GetInstance().drive2Skill_Guide == 1)
			{
				SkillTipsContent ("[c24900]“点石成金”[-]");
				GameGuideManage.GetInstance().drive2Skill_Guide = 0;
			}
			break;
		case "Driver3":
			if(GameGuideManage.GetInstance().drive3Skill_Guide == 1)
			{
				SkillTipsContent ("[c24900]“电磁吞噬”[-]");
				GameGuideManage.GetInstance().drive3Skill_Guide = 0;
			}
			break;
		case "Driver4":
			if(GameGuideManage.GetInstance().drive4Skill_Guide == 1)
			{
				SkillTipsContent ("[c24900]“暴走萝莉”[-]");
				GameGuideManage.GetInstance().drive4Skill_Guide = 0;
			}
			break;
		case "Driver5":
			if(GameGuideManage.GetInstance().drive5Skill_Guide == 1)
			{
				SkillTipsContent ("[c24900]“夜叉飞天”[-]");
				GameGuideManage.GetInstance().drive5Skill_Guide = 0;
			}
			break;
		case "Driver6":
			if(GameGuideManage.GetInstance().drive6Skill_Guide == 1)
			{
				SkillTipsContent ("[c24900]“空间跳跃”[-]");
				GameGuideManage.GetInstance().drive6Skill_Guide = 0;
			}
			break;
		}
    }


	void SkillTipsContent(string skillDescribe)
	{
		// A second call while the panel is showing restarts the full three seconds.
		time = 3.0f;
		isShowTime = true;
		skillOb.SetActive (true);
		skill2Tip.gameObject.SetActive (true);
		skill1Tip.text = "进度攒满以后可以点击释放技能";
		skill2Tip.text = skillDescribe;
	}
}
