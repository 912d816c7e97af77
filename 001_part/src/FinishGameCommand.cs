/*
 * Runs after FinishGameRegCommand has registered both this command and FinishGameProxy. It takes
 * the FinishGameReq from the notification body, logs the end of the game, and passes the request
 * to the proxy to send.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FinishGameCommand : SimpleCommand {
    public static string Name = "FinishGameCommand";

    public override void Execute (INotification notification) {
        FinishGameProxy proxy = base.Facade.RetrieveProxy (FinishGameProxy.NAME) as FinishGameProxy;
        FinishGameReq finish = notification.Body as FinishGameReq;
        GLogger.Log("===================================================游戏结束！！！");
        proxy.SendFinishInfo (finish);
        
    }
}
