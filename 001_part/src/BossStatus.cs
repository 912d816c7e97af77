using UnityEngine;

public enum BossStatus
{
    /// <summary>
    /// Starts at 1, so the members that follow are 2 through 6.
    /// </summary>
    None=1,//默认
    Show,//出现
    Attact,//攻击
    Kill,//击杀
    Exit,//退出
    PlayHitAnim,//玩家受击
}
