using UnityEngine;

/// <summary>
/// Collectable ids run consecutively from 30001 to 30007; keep the values explicit.
/// </summary>
public enum CellectId
{
    /// <summary>
    /// 普通玉米
    /// </summary>
    CommonCorn=30001,
    /// <summary>
    /// 彩色玉米
    /// </summary>
    ColorCorn=30002,
    /// <summary>
    /// 苹果
    /// </summary>
    Apple=30003,
    /// <summary>
    /// Banana
    /// </summary>
    Banana=30004,
    /// <summary>
    /// 玉米堆
    /// </summary>
    CornHeap=30005,
    /// <summary>
    /// 西瓜
    /// </summary>
    Watermelon=30006,
    /// <summary>
    /// 奔跑中的奖励
    /// </summary>
    FlyStar=30007,
}
