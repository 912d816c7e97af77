/*
 * Passes a BuyPropRequest, unchanged, to the base proxy's Send under the proxy name
 * CarEquipmentProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CarEquipmentProxy : BaseProxy
{
	public static string NAME = "CarEquipmentProxy";
	
	public CarEquipmentProxy() : base(NAME)
	{
	}

	private void EquipmentsResponse(ResponseVo responseVo)
	{
		SendNotification(EquipmentsNotification.CarEquipmentView, responseVo as PropChangeResponse);	
	} 
	
	public void SendBuyProp(BuyPropRequest BuyPropVo)
	{
		this.Send(BuyPropVo);
	}
}
