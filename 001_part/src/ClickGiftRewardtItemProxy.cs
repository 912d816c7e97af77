/*
 * Sends reward-claim requests and relays replies. It registers GetMainViewProxyResponse for
 * ClickGiftRewardtItemResponse, then re-sends each reply as a GiftBagClickGiftRewardView
 * notification. SendGiftRewardtItemRequest passes the request straight to Send.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

//数据处理
public class ClickGiftRewardtItemProxy : BaseProxy
{
	//proxyName
	public static string NAME = "ClickGiftRewardtItemProxy" ;	
	
	public ClickGiftRewardtItemProxy(): base (NAME)
	{
		//监听领奖Response
		RegisterNotifictionName ( GetMainViewProxyResponse, typeof(ClickGiftRewardtItemResponse));
	}
	
	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		//收到领奖响应 
		SendNotification ( EquipmentsNotification.GiftBagClickGiftRewardView , responseVo as ClickGiftRewardtItemResponse);
	}
	
	
	//领奖请求
	public void SendGiftRewardtItemRequest(ClickGiftRewardtItemRequest GiftRewardtItemVo)
	{
		
		Send (GiftRewardtItemVo);
	}
}
