/*
 * SubjectiveSkill subclass whose ReleaseSkill accepts a skill id and does nothing.
 */
using UnityEngine;
//死亡性技能
public class DeathGameAutoReleaseSkill : SubjectiveSkill
{
    public void ReleaseSkill(int skillId)
    {

    }
}
