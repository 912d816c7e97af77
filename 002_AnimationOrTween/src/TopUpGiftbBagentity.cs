/*
 * Plain property bags for one top-up gift row and its reward entries; TopupGiftBagParseXML fills
 * TopupGiftId, TopupDiamondNum and the reward list, but does not set firstGiftRewardTypeToId.
 */
using System.Collections.Generic;
using UnityEngine;


public class TopUpGiftBagEntity
{
    public TopUpGiftBagEntity()
    {
    
    }

    public int TopupGiftId { get; set; }
    public int TopupDiamondNum { get; set; }
    public int firstGiftRewardTypeToId { get; set; }
    public List<TopUpGiftBagRewardVO> TopUpGiftBagReward { get; set; }



    
}

public class TopUpGiftBagRewardVO {
    public TopUpGiftBagRewardVO()
    {
    
    }
    public int TopUpGiftBagRewardType { get; set; }
    public int TopUpGiftBagRewardId { get; set; }
    public int TopUpGiftBagRewardNum { get; set; }
}
