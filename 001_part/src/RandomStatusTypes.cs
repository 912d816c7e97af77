/*
 * Random status reward kinds, numbered 1 to 5.
 */
using UnityEngine;

/// <summary>
/// 随机获得状态类型
/// </summary>
public enum RandomStatusTypes
{
    
    DoubleCorn=1,
    AbsorbAllCorn=2,
    CarFly200=3,
    CarFly500=4,
    CarFly700=5,
}
