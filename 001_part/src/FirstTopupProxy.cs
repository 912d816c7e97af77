/*
 * Sends first top-up requests and turns each FirstTopupResponse into a GiftBagFirstTopUpView
 * notification. The handler is registered in the constructor, so replies are only relayed once
 * this proxy exists.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

//数据处理
public class FirstTopupProxy : BaseProxy
{
	//proxyName
	public static string NAME = "FirstTopupProxy" ;	
	
	public FirstTopupProxy(): base (NAME)
	{
		//监听充值Response
		RegisterNotifictionName ( GetMainViewProxyResponse, typeof(FirstTopupResponse));
	}
	
	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		//收到首冲响应 
		SendNotification ( EquipmentsNotification.GiftBagFirstTopUpView , responseVo as FirstTopupResponse);
	}
	
	
	//领奖请求
	public void SendFirstTopupRequest(FirstTopupRequest FirstTopupVo)
	{
		
		Send (FirstTopupVo);
	}
}
