/*
 * Numeric ids for game buffs; CarSkillFlyCar uses a separate id.
 */
using UnityEngine;

public enum GameBuffID
{
    StartGameFlyCar=40004,
    DeathFlyCar=40005,
    SuperProtect=40006,
    SuperFlyCar=40007,
    FinialFlyCar=40008,
    AnotherPlayer=40009,
    CarSkillFlyCar=44444,
}
