/*
 * Plain property bags for one upgrade gift row and its rewards; UpgradeGiftBagParseXML sets every
 * property and links the rewards through UpgradeGiftBagReward, which the constructor leaves null.
 */
using System.Collections.Generic;
using UnityEngine;


public class UpgradeGiftBagEntity
{
    public UpgradeGiftBagEntity()
    {

    }
    public int upgradeGiftId { get; set; }
    public int upgradeGiftType { get; set; }
    public int upgradeGiftTypeToId { get; set; }
    public int upgradeGiftTypeToValue { get; set; }
        public List<UpgradeGiftBagRewardVO> UpgradeGiftBagReward { get; set; }
}

public class UpgradeGiftBagRewardVO {
    public UpgradeGiftBagRewardVO()
    {
    
    }

    public int UpgradeGiftBagRewardType { get; set; }
    public int UpgradeGiftBagRewardId { get; set; }
    public int UpgradeGiftBagRewardNum { get; set; }
}
