using UnityEngine;

/// <summary>
/// States go from 0 to 2 in order: not finished, finished, award accepted.
/// </summary>
public enum CompleteTaskStatus
{
    /// <summary>
    /// 未接受奖励
    /// </summary>
    NotFinish = 0,

    /// <summary>
    /// 刚刚完成
    /// </summary>
    Finished = 1,

    /// <summary>
    /// 接受奖励成功、打开大奖页面
    /// </summary>
    AcceptAward = 2,
}
