/*
 * Forwards a gift-reward click to the proxy. It looks up ClickGiftRewardtItemProxy by NAME, takes
 * the notification body as ClickGiftRewardtItemRequest and passes it on unchanged.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
//转控制 如果有事件 就转Proxy去处理

public class ClickGiftRewardtItemCommand : SimpleCommand
{
	public new static string Name = "ClickGiftRewardtItemCommand";
	
	
	public ClickGiftRewardtItemCommand()
	{

	}
	
	//重写方法
	public override void Execute(INotification notification)
	{
		ClickGiftRewardtItemProxy ClickGiftRewardtItemProxy = Facade.RetrieveProxy (ClickGiftRewardtItemProxy.NAME) as ClickGiftRewardtItemProxy;
		ClickGiftRewardtItemRequest RequestVo = notification.Body  as ClickGiftRewardtItemRequest;
		// The as-cast gives null if the body is some other type, and that null is forwarded.
		ClickGiftRewardtItemProxy.SendGiftRewardtItemRequest (RequestVo);
	}
}
