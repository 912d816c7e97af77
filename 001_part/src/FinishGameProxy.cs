/*
 * Proxy for the game-finish exchange. The constructor maps incoming FinishGameResponse messages to
 * FinishedResponse, which sends them on as the FinishGames notification. SendFinishInfo logs the
 * outgoing FinishGameReq and sends it.
 */
using PureMVC.Patterns;

public class FinishGameProxy : BaseProxy {
    public static string NAME = "FinishGameProxy";

    public FinishGameProxy () : base (NAME, null) {
        base.RegisterNotifictionName (FinishedResponse, typeof(FinishGameResponse));
    }
    void FinishedResponse (ResponseVo responseVo) {
        
        SendNotification (FinishGameNotification.FinishGames, responseVo as FinishGameResponse);
    }
    #region 发送游戏结束请求

    public void SendFinishInfo(FinishGameReq finishVo)
    {
        GLogger.LogError("======================================发送游戏结束数据＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝");
        Send (finishVo);
    }
    #endregion

}
