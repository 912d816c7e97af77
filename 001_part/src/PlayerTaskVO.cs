/// <summary>
/// Plain data record for one player task: its id, current progress, state code, target value and
/// reward amount. Nothing is validated, so curNum may exceed targetNum and state accepts any int;
/// readers decide what the values mean.
/// </summary>
public class PlayerTaskVO
{
    private int _taskId;
    /// <summary>
    /// 任务id
    /// </summary>
    public int taskId
    {
        get { return _taskId; }
        set { _taskId = value; }
    }

    private int _curNum;
    /// <summary>
    /// 当前进度
    /// </summary>
    public int curNum
    {
        get { return _curNum; }
        set { _curNum = value; }
    }

    private int _state;
    /// <summary>
    /// 任务状态
    /// </summary>
    public int state
    {
        get { return _state; }
        set { _state = value; }
    }

    private int _targetNum;
    /// <summary>
    /// 目标数值
    /// </summary>
    public int targetNum
    {
        get { return _targetNum; }
        set { _targetNum = value; }
    }

    private int _rewardNum;
    /// <summary>
    /// 奖励数目
    /// </summary>
    public int rewardNum
    {
        get { return _rewardNum; }
        set { _rewardNum = value; }
    }
}
