/*
 * Plain property bag for one reward drop row: id, type, target id, count, rate and position id,
 * all integers.
 */
using UnityEngine;


public class RewardDropEntity
{
    public RewardDropEntity()
    {
       
    }

    public int rewardDropId { get; set; }
    public int rewardDropType { get; set; }
    public int rewardDropTypeToId { get; set; }
    public int rewardDropTypeToCount { get; set; }
    public int rewardDropRate { get; set; }
    public int rewardDropPositionId { get; set; }


}
