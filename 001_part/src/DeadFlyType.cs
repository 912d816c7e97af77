/*
 * Death flight kinds, numbered 1 to 5 in distance order.
 */
using UnityEngine;

public enum DeadFlyType
{
    Fly200=1,
    Fly400=2,
    Fly600=3,
    Fly800=4,
    Fly1000=5,
}
