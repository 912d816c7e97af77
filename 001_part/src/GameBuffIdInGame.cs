/// <summary>
/// Ids continue from GameBuffID, 40010 to 40014, with no overlap.
/// </summary>
public enum GameBuffIdInGame
{
    /// <summary>
    /// 变金身
    /// </summary>
    StoneToGold=40010,
    /// <summary>
    /// 飞行
    /// </summary>
    FlyCar=40011,
    /// <summary>
    /// 磁铁
    /// </summary>
    Magnet=40012,
    /// <summary>
    /// 无敌
    /// </summary>
    Super=40013,
    /// <summary>
    /// 保护玉米
    /// </summary>
    Protect=40014,
}
