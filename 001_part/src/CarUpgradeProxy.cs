/*
 * Sends car-upgrade requests through BaseProxy and, when a CarUpgradeResponse comes back,
 * rebroadcasts it as the CarUpgradeView notification.
 */
using PureMVC.Patterns;
using UnityEngine;
using LitJson;

public class CarUpgradeProxy : BaseProxy{
	
	public static string NAME = "CarUpgradeProxy";
	
	public CarUpgradeProxy():base(NAME)
	{
		// Binds the response type to the handler below; without it, replies would not reach the
		// view.
		this.RegisterNotifictionName(this.GetMainViewProxyResponse, typeof(CarUpgradeResponse));
	}

	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		this.SendNotification(EquipmentsNotification.CarUpgradeView, responseVo as CarUpgradeResponse);
	}

	public void SendCarUpgradeRequest(CarUpgradeRequest CarVo)
	{
		base.Send(CarVo);
	}
}
