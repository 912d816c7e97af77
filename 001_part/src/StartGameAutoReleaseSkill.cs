/*
 * SubjectiveSkill subclass; its ReleaseSkill takes a skill id and does nothing.
 */
using UnityEngine;
//开始游戏性技能
public class StartGameAutoReleaseSkill : SubjectiveSkill
{
    public void ReleaseSkill(int skillId)
    {

    }
}
