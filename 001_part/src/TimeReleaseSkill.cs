/*
 * SubjectiveSkill subclass whose ReleaseSkill takes a skill id and does nothing.
 */
using UnityEngine;
//时间性技能
public class TimeReleaseSkill : SubjectiveSkill
{
    public void ReleaseSkill(int skillId)
    {

    }
}
