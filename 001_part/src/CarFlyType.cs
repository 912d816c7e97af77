using UnityEngine;

/// <summary>
/// 汽车飞行类型
/// </summary>
public enum CarFlyType
{
    /// <summary>
    /// 飞行类型1=200
    /// </summary>
    Fly200=1,
    /// <summary>
    /// 飞行类型400=2
    /// </summary>
    Fly400=2,
    /// <summary>
    /// 飞行类型600=3
    /// </summary>
    Fly600=3,
    /// <summary>
    /// 飞行类型800=4
    /// </summary>
    Fly800=4,
    /// <summary>
    /// 飞行类型1000=5
    /// </summary>
    Fly1000=5,
    /// <summary>
    /// 飞行类型1500=6
    /// </summary>
    Fly1500=6,
    /// <summary>
    /// Value 7. As with the members above, the distance is in the name, not the value.
    /// </summary>
    Fly3000=7,
}
