using UnityEngine;

/// <summary>
/// Starts at 0, so an unset field defaults to the diamond purchase.
/// </summary>
public enum Pay_Type
{
    /// <summary>
    /// 10钻石
    /// </summary>
    PAY_TYPE_DIAMOND=0,
    /// <summary>
    /// 首充
    /// </summary>
    PAY_TYPE_FIRSTTOPUP=1,
    /// <summary>
    /// 大礼包
    /// </summary>
    PAY_TYPE_GREATGIFT=2,
}
