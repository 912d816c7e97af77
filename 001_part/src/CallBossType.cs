/// <summary>
/// boss类型
/// </summary>
public enum CallBossType
{
    /// <summary>
    /// Boss ids sit in the 60001 range; keep these values stable.
    /// </summary>
    CallEgle = 60001,
    CallPig = 60002,
}
