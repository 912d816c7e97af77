/*
 * Score multiplier kinds, named for 1.5 and 2.
 */
using UnityEngine;

public enum  ScoreType
{
    OnePointFive=1,
    Two=2,
}
