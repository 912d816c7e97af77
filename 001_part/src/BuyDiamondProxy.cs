/*
 * Sends diamond and gift-bag requests through the base proxy and pairs two response types with
 * handlers. A BuyDiamondResponse is re-sent as GetMainViewNotification.BuyDiamond and a
 * BuySuccussResponse as GetMainViewNotification.BuyGiftBagSuccess, each cast with as.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BuyDiamondProxy : BaseProxy
{
	public static string NAME = "BuyDiamondProxy";
	
	public BuyDiamondProxy() : base(NAME)
	{
		RegisterNotifictionName(BuyDiamondsResponse, typeof(BuyDiamondResponse));
		RegisterNotifictionName (BuyGiftBagResponse, typeof(BuySuccussResponse));
	}
	
	private void BuyDiamondsResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.BuyDiamond, responseVo as BuyDiamondResponse);	
	}

	private void BuyGiftBagResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.BuyGiftBagSuccess, responseVo as BuySuccussResponse);	
	}
	
	public void SendBuyDiamond(BuyDiamondRequest Vo)
	{
		this.Send(Vo);
	}

	public void SendGetDiamond(BuySuccussRequest Vo)
	{
		this.Send (Vo);
	}
}
