/*
 * Sends a HandleProp0Request through the base proxy and pairs HandleProp0Response with a handler
 * that re-sends it as GetMainViewNotification.HandleProp0View.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/*死道具处理*/
public class HandleProp0Proxy : BaseProxy
{	
	public static string NAME = "HandleProp0Proxy";
	
	public HandleProp0Proxy() : base(NAME)
	{
		RegisterNotifictionName (HandlePropProxy0Response, typeof(HandleProp0Response));
	}
	
	private void HandlePropProxy0Response(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.HandleProp0View, responseVo as HandleProp0Response);	
	} 
	
	public void SendProp0View(HandleProp0Request PropVo)
	{
		this.Send(PropVo);
	}
}
