/*
 * Plain property bags for one great gift row and its reward entries; GreatGiftbBagParseXML creates
 * both and links them through GreatBagReward.
 */
using System.Collections.Generic;
using UnityEngine;


public class GreatGiftbBagEntity
{
    public GreatGiftbBagEntity()
    {
    
    }

    public int GreatGiftId { get; set; }
    public string GreatGiftIcon { get; set; }
    public int GreatGiftCost { get; set; }
    public List<GreatGiftbBagRewardVO> GreatBagReward { get; set; }
}

public class GreatGiftbBagRewardVO {
    public GreatGiftbBagRewardVO()
    {
    
    }
    public int GreatGiftBagRewardType { get; set; }
    public int GreatGiftBagRewardId { get; set; }
    public int GreatGiftBagRewardNum { get; set; }
}
