/*
 * Skill that sets SkillConfig's ignoreThorn flag when released.
 */
using UnityEngine;

public class IgnoreThorn : ObjectiveSkill {

	public void ReleaseSkill(){
	    SkillConfig.GetInstance().ignoreThorn = true;
	}
}
