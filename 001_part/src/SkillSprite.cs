/*
 * Skill sprite kinds, indexed 0 to 4.
 */
using UnityEngine;

public enum SkillSprite
{
    fly=0,
    jump=1,
    magnet=2,
    stone=3,
    super=4,
}
