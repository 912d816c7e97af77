/*
 * PureMVC command that fills the incoming UserReconnectRequest with platform 0, the stored
 * reconnect id and version 1.0.0, then passes it to LoginProxy.sendReconnect.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ReconnectCommand : SimpleCommand {
	public static string Name = "ReconnectCommand";
	
	public ReconnectCommand(){
	}
	
	public override void Execute(INotification notification){
		LoginProxy proxy = Facade.RetrieveProxy(LoginProxy.NAME) as LoginProxy;
		
		UserReconnectRequest vo = new UserReconnectRequest ();
		vo = notification.Body as UserReconnectRequest;
		vo.platformId = 0;
		vo.connectionId = UserInfos.GetInstance ().reconnectId;
		vo.version = "1.0.0";
		proxy.sendReconnect (vo);
	}
}
