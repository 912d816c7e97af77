/*
 * Ranking reply keyed to RANKING and PLAYER_RANKING. It holds a list of PlayerRankingResult
 * entries that stays null until RankingResult is assigned.
 */
using System.Collections.Generic;

public class PlayerRankingResponse : ResponseVo
{
    private List<PlayerRankingResult> rankingResult_arg;

    public PlayerRankingResponse()
    {

    }

    /// <summary>
    /// 排行榜数据
    /// </summary>
    public List<PlayerRankingResult> RankingResult
    {
        set { rankingResult_arg = value; }
        get { return rankingResult_arg; }
    }

    public override void SetMsgKey()
    {
        base.module = (byte)Module.RANKING;
        base.cmd = (byte)RankingCMD.PLAYER_RANKING;
    }
}
