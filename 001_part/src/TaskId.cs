using UnityEngine;

/// <summary>
/// 任务id
/// </summary>
public enum TaskId
{
    /// <summary>
    /// 单次奔跑获得星星数
    /// </summary>
    singleFlyStar = 1,

    /// <summary>
    /// 单次获得西瓜数
    /// </summary>
    singleWatermelon = 2,

    /// <summary>
    /// 单次获得苹果数
    /// </summary>
    singleApple = 3,

    /// <summary>
    /// 单次获得香蕉数
    /// </summary>
    singleBanana = 4,

    /// <summary>
    /// 单次获得玉米堆数
    /// </summary>
    singleCornHeaps = 5,

    /// <summary>
    /// 今天获得飞行星数
    /// </summary>
    todayFlyStar = 6,

    /// <summary>
    /// 今天获得西瓜数
    /// </summary>
    todayWatermelon = 7,

    /// <summary>
    /// 今天获得苹果数
    /// </summary>
    todayApple = 8,

    /// <summary>
    /// 今天获得香蕉数
    /// </summary>
    todayBanana = 9,

    /// <summary>
    /// 今天获得玉米堆数
    /// </summary>
    todayCornHeaps = 10,

    /// <summary>
    /// 单次奔跑最高距离
    /// </summary>
    singleDistance = 11,

    /// <summary>
    /// 今天对战最高距离
    /// </summary>
    todayDistance = 12,

    /// <summary>
    /// 今天对战次数
    /// </summary>
    todayGameTimes = 13,

    /// <summary>
    /// 今天对战中飞行总次数
    /// </summary>
    todayFlyCarInGame = 14,

    /// <summary>
    /// 今天对战触发大奖层数
    /// </summary>
    todayAwardLevelInGame = 15,

    /// <summary>
    /// 今天对战获得道具数
    /// </summary>
    todayGetPropInGame = 16,

    /// <summary>
    /// 释放技能总次数
    /// </summary>
    todayReleaseSkillTimes = 17,

    /// <summary>
    /// 触发boss次数
    /// </summary>
    todayTriggerBosstimes = 18,

    /// <summary>
    /// 今天抽奖次数
    /// </summary>
    lotteryTimes = 19,

    /// <summary>
    /// 升级次数
    /// </summary>
    upgradeTimes = 20,
    /// <summary>
    /// 开局飞行次数1
    /// </summary>
    startFlyCarTimes1 = 21,
    /// <summary>
    /// 无敌飞行次数1
    /// </summary>
    superFlyCarTimes1 = 22,
    /// <summary>
    /// 死亡飞行次数1
    /// </summary>
    deathFlyCarTimes1 = 23,
    /// <summary>
    /// 终极飞行次数1
    /// </summary>
    finialFlyCarTimes1 = 24,
    /// <summary>
    /// 保护玉米次数1
    /// </summary>
    protect1 = 25,
    /// <summary>
    /// 分身次数1
    /// </summary>
    anotherPlayer1 = 26,
    /// <summary>
    /// 开局飞行次数2
    /// </summary>
    startFlyCarTimes2 = 27,
    /// <summary>
    /// 无敌飞行次数2
    /// </summary>
    superFlyCarTimes2 = 28,
    /// <summary>
    /// 死亡飞行次数2
    /// </summary>
    deathFlyCarTimes2 = 29,
    /// <summary>
    /// 终极飞行次数2
    /// </summary>
    finialFlyCarTimes2 = 30,
    /// <summary>
    /// 保护玉米次数2
    /// </summary>
    protect2 = 31,
    /// <summary>
    /// 分身次数2
    /// </summary>
    anotherPlayer2 = 32,
}
