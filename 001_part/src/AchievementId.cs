/// <summary>
/// Values are explicit and not contiguous: 11, 12, 19, 21 and 30 are absent, and dropCliff is
/// listed out of numeric order.
/// </summary>
public enum AchievementId
{
    /// <summary>
    /// 夺奔跑的星星
    /// </summary>
    flyStar = 6,

    banana = 7,//夺金香蕉包数
    watermelon = 8,//夺西瓜数
    apple = 9,//夺苹果数
    cornHeap = 10,//吃玉米堆数
    twinceJumpTimes = 13,//二次跳次数 
    thirdJumpTimes = 14,//三次跳次数
    flying = 15,//飞行次数
    awardLevel = 16,//触发奖励层次数
    superTimes = 17,//无敌模式次数
    magnetTimes = 18,//吸铁石触发次数
    relifeTimes = 20,//复活次数
    meetBossTimes = 22,//遭遇boss次数
    killedByBoss = 23,//被boss咬死
    dropCliff = 32,//掉悬崖
    startGameFlyCar = 24,//开局飞行
    superFlyCar = 25,//无敌飞行
    deathFlyCar = 26,//死神飞行
    finialFlyCar = 27,//终极飞行
    anotherPlayer = 28,//分身
    pressMonster = 29,//碾压怪物
    mouse = 31,//触发老鼠计数
    DeadByFire = 33,//被火烧死
}
