/*
 * Land theme kinds, numbered 1 to 3.
 */
using UnityEngine;

public enum CurrentLandType
{
    Dusk=1,
    Malu=2,
    Haibin=3,
}
