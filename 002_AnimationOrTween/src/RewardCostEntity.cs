/*
 * Plain property bag for one reward cost row: id, type and number.
 */
using UnityEngine;

public class RewardCostEntity
{
    public RewardCostEntity()
    {
    
    }

    public int rewardCostId { get; set; }

    public int rewardCostType { get; set; }

    public int rewardCostNum { get; set; }
}
