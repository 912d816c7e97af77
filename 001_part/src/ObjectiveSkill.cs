/*
 * Interface for skills released without passing a skill id.
 */
using UnityEngine;

public interface ObjectiveSkill
{
    void ReleaseSkill();
}
