/*
 * Two plain property bags: a game gift row with its run type and value, and the reward entries
 * that GameGiftParseXML puts into its list.
 */
using System.Collections.Generic;
using UnityEngine;



public class GameGiftBagEntity
{
    public GameGiftBagEntity()
    {
    
    }

    public int gameGiftId { get; set; }
    public int gameGiftRunType { get; set; }
    public int gameGiftRunTypeToValue { get; set; }
    public List<GameGiftBagRewardVO> GameGiftBagReward { get; set; }

}
public class GameGiftBagRewardVO {
    public GameGiftBagRewardVO()
    {
    
    }
    public int GameGiftBagRewardType { get; set; }
    public int GameGiftBagRewardId { get; set; }
    public int GameGiftBagRewardNum { get; set; }
}
