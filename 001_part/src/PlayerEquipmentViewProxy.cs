/*
 * Sends a BuyPropRequest through the base proxy and pairs BuyPropResponse with a handler that
 * re-sends it as GetMainViewNotification.PlayerEquipmentResponse.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerEquipmentViewProxy : BaseProxy
{	
	public static string NAME = "PlayerEquipmentViewProxy";
	
	public PlayerEquipmentViewProxy() : base(NAME)
	{
		RegisterNotifictionName (NewBuyPropResponse, typeof(BuyPropResponse));
	}
	
	private void NewBuyPropResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.PlayerEquipmentResponse, responseVo as BuyPropResponse);	
	}
	
	public void SendBuyProp(BuyPropRequest BuyPropVo)
	{
		this.Send(BuyPropVo);
	}
}
