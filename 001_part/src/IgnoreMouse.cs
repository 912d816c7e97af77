/*
 * Releasing this skill sets the shared SkillConfig ignoreMouse flag to true.
 */
using UnityEngine;

/// <summary>
/// 免疫毒蜂
/// </summary>
public class IgnoreMouse : ObjectiveSkill {
    public void ReleaseSkill()
    {
        SkillConfig.GetInstance().ignoreMouse = true;
    }
}
