/*
 * Sends role-upgrade requests through BaseProxy and, when a RoleUpgradeResponse comes back,
 * rebroadcasts it as the RoleUpgradeView notification.
 */
using PureMVC.Patterns;
using UnityEngine;
using LitJson;

public class RoleUpgradeProxy : BaseProxy{
	
	public static string NAME = "RoleUpgradeProxy";
	
	public RoleUpgradeProxy():base(NAME)
	{
		// Binds the response type to the handler below; without it, replies would not reach the
		// view.
		this.RegisterNotifictionName(this.GetMainViewProxyResponse, typeof(RoleUpgradeResponse));
	}

	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		this.SendNotification(EquipmentsNotification.RoleUpgradeView, responseVo as RoleUpgradeResponse);
	}

	public void SendRoleUpgradeRequest(RoleUpgradeRequest RoleVo)
	{
		base.Send(RoleVo);
	}
}
