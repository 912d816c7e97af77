using UnityEngine;

/// <summary>
/// Starts at 1, so a default zero matches no enemy type.
/// </summary>
public enum EnemyType
{
    Common=1,
    /// <summary>
    /// 除了普通怪物功能外，还导致玉米停止增加
    /// </summary>
    StopEatCorn=2,
    /// <summary>
    /// 招财猪
    /// </summary>
    Award=3,
}
