/*
 * Interface for objects that show a skill given its id.
 */
using UnityEngine;

public interface ISkillFactory
{
    void ShowSkill(int skillId);
}
