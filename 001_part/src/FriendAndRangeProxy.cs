/*
 * Carries ranking traffic. The constructor routes PlayerRankingResponse messages to RangeResponse,
 * which re-sends them as SendRefreshRangeList, and SendRange passes a request to the base Send.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FriendAndRangeProxy : BaseProxy
{
    public static new string NAME = "FriendAndRangeProxy";

    public FriendAndRangeProxy() : base(NAME, null)
    {
        //排行榜信息响应
        RegisterNotifictionName(RangeResponse, typeof(PlayerRankingResponse));
    }


    private void RangeResponse(ResponseVo responseVo)
    {
        this.SendNotification(GetMainViewNotification.SendRefreshRangeList, responseVo as PlayerRankingResponse);
    }

    public void SendRange(PlayerRankingRequest Vo)
    {
        Send(Vo);
    }
}
