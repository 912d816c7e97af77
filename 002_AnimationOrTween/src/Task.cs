/*
 * Plain property bag for one task: names, description and icons as text, type, finish and goal
 * numbers, and a list of integer rewards.
 */
using System.Collections.Generic;
using UnityEngine;


public class Task
{
    public int taskId { get; set; }
    public string taskName { get; set; }
    public string description { get; set; }
    public int taskType { get; set; }
    public List<int> rewardList { get; set; }
    public int finishType { get; set; }
    public int goal { get; set; }
    public int goalNum { get; set; }
    public string rewardIcon { get; set; } //奖励图标
    public string icon { get; set; }
}
