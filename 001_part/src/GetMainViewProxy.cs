/*
 * Sends the main-view request through the base proxy and pairs GetMainViewResponse with a handler
 * that re-sends it as the GetMainViewNotification.GetMainView notification; the as cast turns a
 * body of any other type into null.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetMainViewProxy : BaseProxy
{
	public static string NAME = "GetMainViewProxy";
	
	public GetMainViewProxy() : base(NAME)
	{
		RegisterNotifictionName (GetMainViewProxyResponse, typeof(GetMainViewResponse));	
	}
	
	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.GetMainView, responseVo as GetMainViewResponse);	
	} 
	
	public void SendMainView(GetMainViewRequest MainViewVo)
	{
		this.Send(MainViewVo);
	}
}
