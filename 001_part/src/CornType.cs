using UnityEngine;

/// <summary>
/// The names give the amount; the stored values are just 1 to 3.
/// </summary>
public enum CornType
{
    /// <summary>
    /// 1.5
    /// </summary>
    OnePointFive=1,
    /// <summary>
    /// 2
    /// </summary>
    Two=2,
    Three=3,
}
