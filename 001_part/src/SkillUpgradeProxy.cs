/*
 * Sends a SkillUpgradeRequest through the base proxy and pairs SkillUpgradeResponse with a
 * handler, named GetMainViewProxyResponse, that re-sends it as
 * EquipmentsNotification.SkillUpgradeView.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SkillUpgradeProxy : BaseProxy
{
	public static string NAME = "SkillUpgradeProxy";
	
	public SkillUpgradeProxy() : base(NAME)
	{
		RegisterNotifictionName (GetMainViewProxyResponse, typeof(SkillUpgradeResponse));	
	}
	
	private void GetMainViewProxyResponse(ResponseVo responseVo)
	{
		SendNotification(EquipmentsNotification.SkillUpgradeView, responseVo as SkillUpgradeResponse);
	} 
	
	public void SendSkillUpgradeRequest(SkillUpgradeRequest SkillVo)
	{
		this.Send(SkillVo);
	}
}
