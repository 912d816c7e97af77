/*
 * Builds a skill object from a numeric skill id and releases it at once. The ids 6001, 6006, 6007
 * and 6008 each map to their own class, and any other id matches no case and does nothing.
 */
using UnityEngine;

/// <summary>
/// 客观技能工厂类
/// </summary>
public class ObjectiveSkillFactory : ISkillFactory
{
    public void ShowSkill(int skillId) 
    {
        switch (skillId)
        {
            // Each case builds a fresh object per call; ThirdJump and IgnoreMouse only set a flag
            // on the SkillConfig singleton, so releasing them twice has the same effect as once.
            case 6001:
                ObjectiveSkill objective = new ThirdJump();
                objective.ReleaseSkill();
                break;
            case 6006:
                ObjectiveSkill mouse = new IgnoreMouse();
                mouse.ReleaseSkill();
                break;
            case 6007:
                ObjectiveSkill thorn = new IgnoreThorn();
                thorn.ReleaseSkill();
                break;
            case 6008:
                ObjectiveSkill enemy = new IgnoreEnemy();
                enemy.ReleaseSkill();
                break;
        }
    }
}
