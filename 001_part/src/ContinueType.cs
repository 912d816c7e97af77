using UnityEngine;
/// <summary>
/// 技能持续时间类型
/// </summary>
public enum ContinueType
{
    /// <summary>
    /// 永久
    /// </summary>
    Persisstent=0,
    /// <summary>
    /// 角色飞行时间
    /// </summary>
    CurrentRoleFlyCarTime=1,
    /// <summary>
    /// 当前角色磁铁时间
    /// </summary>
    CurrentRoleMagnetTime=2,
    /// <summary>
    /// 当前角色超级时间
    /// </summary>
    CurrentRoleSuperTime=3,
    /// <summary>
    /// 手动技能－米数
    /// </summary>
    ManualMales=4,
    /// <summary>
    /// 手动技能－秒数
    /// </summary>
    ManualSeconds=5,
    /// <summary>
    /// 只触发一次
    /// </summary>
    JustOnce=6,
}
