/*
 * Sends a HandlePendantRequest through the base proxy and pairs HandlePendantResponse with a
 * handler.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/*挂件处理*/
public class HandlePendantProxy : BaseProxy
{	
	public static string NAME = "HandlePendantProxy";
	
	public HandlePendantProxy() : base(NAME)
	{
		RegisterNotifictionName(HandlePendantProxyResponse, typeof(HandlePendantResponse));
	}
	
	private void HandlePendantProxyResponse(ResponseVo responseVo)
	{
		// The same response goes out as two notifications, HandlePendantView first and then
		// HandlePendantListView, so listeners on either one see it.
		SendNotification(GetMainViewNotification.HandlePendantView, responseVo as HandlePendantResponse);	
		SendNotification(GetMainViewNotification.HandlePendantListView, responseVo as HandlePendantResponse);	
	} 
	
	public void SendProp0View(HandlePendantRequest PropVo)
	{
		this.Send(PropVo);
	}
}
