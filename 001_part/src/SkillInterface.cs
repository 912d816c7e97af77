/*
 * Interface with one method for judging a skill's type.
 */
using UnityEngine;

public interface SkillInterface
{
    void JudgeSkillType();
}
