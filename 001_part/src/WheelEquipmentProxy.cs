/*
 * Passes a BuyPropRequest, unchanged, to the base proxy's Send under the proxy name
 * WheelEquipmentProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class WheelEquipmentProxy : BaseProxy
{
	public static string NAME = "WheelEquipmentProxy";
	
	public WheelEquipmentProxy() : base(NAME)
	{
	}

	private void EquipmentsResponse(ResponseVo responseVo)
	{
		SendNotification(EquipmentsNotification.WheelEquipmentView, responseVo as PropChangeResponse);	
	} 
	
	public void SendBuyProp(BuyPropRequest BuyPropVo)
	{
		this.Send(BuyPropVo);
	}
}
