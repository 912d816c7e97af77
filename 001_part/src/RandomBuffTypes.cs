/*
 * Random buff event kinds, numbered 1 to 4.
 */
using UnityEngine;

public enum RandomBuffTypes
{
    CarLight=1,
    Shock=2,
    StopBoss=3,
    ProtectCorn=4,
}
