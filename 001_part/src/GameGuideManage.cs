/*
 * Singleton of plain public int guide counters: twelve guide_ ones for obstacles and props, and
 * six driveNSkill_Guide ones that other classes read and write directly. GameTipUI shows a
 * driver's skill tip only while that driver's counter is 1, then sets it back to 0. CleanAll
 * zeroes the twelve guide_ counters and CleanSkillGuideTimes the six skill ones, so each group
 * resets apart from the other.
 */
using UnityEngine;

public class GameGuideManage  {
	//地面大障碍物
	public int guide_BigEnemyGround = 0;

	//地面小障碍物
	public int guide_SmalllEnemyGround = 0;
	
	//地刺
	public int guide_Thorn = 0;

	//飞行型障碍物
	public int guide_FlyChicken = 0;

	//老鼠
	public int guide_Mouse = 0;

	//雷云
	public int guide_LeiYun = 0;

	//雷球
	public int guide_LeiQiu = 0;

	//飞行道具
	public int guide_FlyProp = 0;

	//磁铁道具
	public int guide_MagnetProp = 0;

	//护盾道具
	public int guide_ProtectProp = 0;

    //点石成金道具
    public int guide_StonetoGoldProp = 0;

	//超级道具
	public int guide_SuperProp = 0;

	public int drive1Skill_Guide = 0;

	public int drive2Skill_Guide= 0;

	public int drive3Skill_Guide= 0;

	public int drive4Skill_Guide= 0;

	public int drive5Skill_Guide= 0;

	public int drive6Skill_Guide= 0;




	#region 单例
	private static GameGuideManage guide = null;

	private GameGuideManage()
	{	 
	}
	
	/// <summary>
	/// Creates the instance on the first call; with the constructor private, this is the only way
	/// to get one.
	/// </summary>
	public static GameGuideManage GetInstance()
	{
		if(guide == null)
		{
            guide = new GameGuideManage();
		}
		return guide;
	}
	#endregion

	public void CleanAll()
	{
		guide_BigEnemyGround = 0;
		guide_SmalllEnemyGround = 0;
		guide_Thorn = 0;
		guide_FlyChicken = 0;
		guide_Mouse = 0;
		guide_LeiYun = 0;
		guide_LeiQiu = 0;
		guide_FlyProp = 0;
		guide_MagnetProp = 0;
		guide_ProtectProp = 0;
        guide_StonetoGoldProp = 0;
		guide_SuperProp = 0;
	}

	public void CleanSkillGuideTimes()
	{
		drive1Skill_Guide = 0;
		drive2Skill_Guide = 0;
		drive3Skill_Guide = 0;
		drive4Skill_Guide = 0;
		drive5Skill_Guide = 0;
		drive6Skill_Guide = 0;
	}

}
