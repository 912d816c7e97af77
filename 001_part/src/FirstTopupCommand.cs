/*
 * Starts a first top-up query. It ignores the notification body, builds a FirstTopupRequest with
 * no fields and sends it through the registered FirstTopupProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FirstTopupCommand : SimpleCommand
{
	public new static string Name = "FirstTopupCommand";
	
	public FirstTopupCommand()
	{
		
	}
	
	//重写方法
	public override void Execute(INotification notification)
	{
		//累计充值
		FirstTopupProxy FirstTopupProxy = Facade.RetrieveProxy (FirstTopupProxy.NAME) as FirstTopupProxy;
		FirstTopupRequest FirstTopup = new FirstTopupRequest () ;
		
		FirstTopupProxy.SendFirstTopupRequest (FirstTopup);
	}
}
