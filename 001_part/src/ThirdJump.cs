/*
 * Releasing this skill sets the shared SkillConfig thirdJump flag to true.
 */
using UnityEngine;

/// <summary>
/// 高级三连跳
/// </summary>
public class ThirdJump : ObjectiveSkill {
    public void ReleaseSkill()
    {
        SkillConfig.GetInstance().thirdJump = true;
    }
}
