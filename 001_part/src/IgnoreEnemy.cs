/*
 * Skill that sets SkillConfig's ignoreEnemy flag when released.
 */
using UnityEngine;

public class IgnoreEnemy : ObjectiveSkill{

	public void ReleaseSkill(){
	    SkillConfig.GetInstance().ignoreEnemy = true;
	}
}
