/*
 * Plain property bag for one row of the first top-up gift config, filled by
 * FirstTopUpGiftBagParseXML.
 */
using UnityEngine;


public class FirstTopUpGiftBagEntity
{
    public FirstTopUpGiftBagEntity()
    {
    
    }

    public int firstGiftId { get; set; }
    public int firstGiftRewardType { get; set; }
    public int firstGiftRewardTypeToId { get; set; }
    public string firstGiftRewardDescribe { get; set; }
    public int firstGiftRewardNum { get; set; }
}
