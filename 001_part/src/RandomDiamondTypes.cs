/// <summary>
/// 随机钻石事件类型
/// </summary>
public enum RandomDiamondTypes
{
    /// <summary>
    /// The only member. It starts at 1, so a default zero matches nothing.
    /// </summary>
    Diamond=1,
}
