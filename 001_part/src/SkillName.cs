using UnityEngine;

/// <summary>
/// 技能id
/// </summary>
public enum SkillName
{
    /// <summary>
    /// 变金身技能、石头变金
    /// </summary>
    StoneToGold=5001,
    /// <summary>
    /// 飞行技能、飞行中随机选一
    /// </summary>
    ReleaseFlyCar=5002,
    /// <summary>
    /// 释放无敌技能
    /// </summary>
    ReleaseSuper=5003,
    /// <summary>
    /// 释放吸铁石技能
    /// </summary>
    ReleaseMagnet=5004,
    /// <summary>
    /// 手动得到奖励层
    /// </summary>
    AwardLevel=5005,
    /// <summary>
    /// Ids are grouped in blocks of a thousand: 5001 to 5005, 6001 to 6008 and 7001 to 7010. New
    /// ids belong in their block.
    /// </summary>
    ThirdJump=6001,
    StartGameFlyCar1=6002,
    StartGameFlyCar2=6003,
    PropectCar=6004,
    FreeToRelife=6005,
    IgnoreMouse=6006,
    IgnoreThorn=6007,
    IgnoreEnemy=6008,

    MagnetTime=7001,
    SuperTime=7002,
    FlyCarTime=7003,
    FlyStarRate=7004,
    GetScore=7005,
    GetCorn=7006,
    FlyStarScore=7007,
    HitMonster=7008,
    FlyCarStatusScore=7009,
    RewardLevelScore=7010
}
