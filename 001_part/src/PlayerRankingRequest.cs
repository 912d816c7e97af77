//玩家排行榜请求

public class PlayerRankingRequest : RequestVO
{
    public PlayerRankingRequest()
        : base()
    {

    }

    /// <summary>
    /// 设置请求包key
    /// </summary>
    public override void SetMsgKey()
    {
        // Same module and cmd pair that PlayerRankingResponse sets.
        base.module = (byte)Module.RANKING;
        base.cmd = (byte)RankingCMD.PLAYER_RANKING;
    }
}
