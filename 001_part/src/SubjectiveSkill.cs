/*
 * Interface for skills released by passing a skill id.
 */
using UnityEngine;

public interface SubjectiveSkill
{
    void ReleaseSkill(int skillId);
}
