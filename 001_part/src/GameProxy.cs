/*
 * Bridges game-session messages between the network and the rest of the app. Its constructor
 * registers three response types with handlers that republish each one as a GameNotification
 * carrying the cast message. Its four Send methods log a line and then pass the request on to
 * BaseProxy.Send. GameRegCommand registers an instance, and the game commands fetch it by NAME.
 */
using UnityEngine;
using PureMVC.Patterns;


public class GameProxy : BaseProxy
{
    public static string NAME = "GameProxy";

    private   void GameResponse(ResponseVo responseVo)
    {
        SendNotification(GameNotification.Game, responseVo as GameRes);
    }

	public GameProxy():base(NAME,null)
    {
        RegisterNotifictionName(GameResponse, typeof(GameRes));
        RegisterNotifictionName(BuyLifeRestarts, typeof(BuyLifeRestartResponse));
        RegisterNotifictionName(GiveUpGameHandle, typeof(GiveUpGameResponse));
    }
    private void BuyLifeRestarts(ResponseVo responseVo)
    {
       
          SendNotification(GameNotification.BuyLifeRestartView, responseVo as BuyLifeRestartResponse);
   
    }
    /// <summary>
    /// Unlike the other handlers, this one also logs at error level on each give-up reply.
    /// </summary>
    private void GiveUpGameHandle(ResponseVo responseVo)
    {
        SendNotification(GameNotification.GiveUpGame, responseVo as GiveUpGameResponse);
        GLogger.LogError("================================================相应游戏中途退出消息================================================");
    }

    public   void SendGameInfo(GameReq gameVo)
    {
        GLogger.LogError("=============================发送游戏开始信息");
        base.Send(gameVo);
    }
    /// <summary>
    /// GameAgainRequest goes out through the same base Send as the first-start request.
    /// </summary>
    public   void SendGameAgainInfo(GameAgainRequest gameVo)
    {
        GLogger.LogError("=============================222222222222222发送游戏开始信息");
        base.Send(gameVo);
    }
    public   void SendLifeInfo(BuyLifeRestartRequest gameVo)
    {
        GLogger.Log("=============================发送买活消息");
        base.Send(gameVo);
    }
    public   void SendGameGiveUp(GiveUpGameRequest gameGiveUp)
    {
        GLogger.LogWarning("=============================中途游戏结束!");
        base.Send(gameGiveUp);
    }
}
