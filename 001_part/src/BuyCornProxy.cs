/*
 * Sends a BuyCornRequest through the base proxy, and pairs BuyCornResponse with a handler that
 * re-sends the response as the GetMainViewNotification.BuyCorn notification.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BuyCornProxy : BaseProxy
{
	public static string NAME = "BuyCornProxy";
	
	public BuyCornProxy() : base(NAME)
	{
		RegisterNotifictionName(BuyCornsResponse, typeof(BuyCornResponse));	
	}
	
	private void BuyCornsResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.BuyCorn, responseVo as BuyCornResponse);	
	} 
	
	public void SendBuyCorn(BuyCornRequest Vo)
	{
		this.Send(Vo);
	}
}
