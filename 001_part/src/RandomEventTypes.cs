using UnityEngine;

/// <summary>
/// Values run from 1 to 4; a default zero is not a valid event type.
/// </summary>
public enum RandomEventTypes
{
    /// <summary>
    /// buff
    /// </summary>
    Buff=1,
    /// <summary>
    /// corn
    /// </summary>
    Corn =2,
    /// <summary>
    /// 钻石
    /// </summary>
    Diamond=3,
    /// <summary>
    /// 获取状态
    /// </summary>
    Status=4,
}
