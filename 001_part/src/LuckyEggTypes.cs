/*
 * Lucky egg reward kinds, numbered 1 to 4.
 */
using UnityEngine;

public enum LuckyEggTypes
{
    Score=1,
    Corn=2,
    CarFly=3,
    DeadCarFly=4,
}
