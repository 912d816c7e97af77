using UnityEngine;

/// <summary>
/// Starts at 0, so a default-initialised field reads as Land.
/// </summary>
public enum ObjectType 
{
    /// <summary>
    /// 土地
    /// </summary>
    Land=0,
    /// <summary>
    /// 障碍物
    /// </summary>
    Obstacle=1,
    /// <summary>
    /// 玉米
    /// </summary>
    Corn=2,
    /// <summary>
    /// 敌人
    /// </summary>
    Enemy=3,
    /// <summary>
    /// 随机事件
    /// </summary>
    Randomevent=4,
    /// <summary>
    /// 事件
    /// </summary>
    Event=5,
}
