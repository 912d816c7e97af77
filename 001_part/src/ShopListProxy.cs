/*
 * Passes a BuyPropRequest to the base Send and registers no response handler.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ShopListProxy : BaseProxy
{
	public static string NAME = "ShopListProxy";
	
	public ShopListProxy() : base(NAME)
	{
		
	}
	
	/*购买装备*/
	public void SendBuyProp(BuyPropRequest Vo)
	{
		this.Send(Vo);
	}
}
