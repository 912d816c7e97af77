/*
 * Passes a BuyPropRequest to the base proxy's Send and registers no response handler.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BuffEquipmentProxy : BaseProxy
{	
	public static string NAME = "BuffEquipmentProxy";

	public BuffEquipmentProxy() : base(NAME)
	{
		
	}
	
	public void SendBuyProp(BuyPropRequest BuyPropVo)
	{
		this.Send(BuyPropVo);
	}
}
