using UnityEngine;

/// <summary>
/// The corn amounts are in the names only; the stored values are 1 to 3.
/// </summary>
public enum RandomCornTypes
{
    /// <summary>
    /// 200
    /// </summary>
    Corns200=1,
    /// <summary>
    /// 350
    /// </summary>
    Corns350=2,
    /// <summary>
    /// 650
    /// </summary>
    Corns650=3,
}
