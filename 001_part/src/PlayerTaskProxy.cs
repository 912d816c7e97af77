/*
 * Sends a PlayerTaskRewardRequest through the base proxy and pairs PlayerTaskResponse0 with a
 * handler that re-sends it as GetMainViewNotification.TASK00.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerTaskProxy : BaseProxy
{
	public static string NAME = "PlayerTaskProxy";
	
	public PlayerTaskProxy() : base(NAME)
	{
		RegisterNotifictionName(TaskResponse, typeof(PlayerTaskResponse0));	
	}
	

	private void TaskResponse(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.TASK00, responseVo as PlayerTaskResponse0);	
	} 
	
	public void SendPlayerTask(PlayerTaskRewardRequest Vo)
	{
		this.Send(Vo);
	}
}
