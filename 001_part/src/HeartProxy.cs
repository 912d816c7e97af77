/*
 * Sends Heart requests after logging a line, and republishes each HeartRes reply as the
 * LoginNotification.Heart notification through a handler registered in its constructor.
 */
using UnityEngine;
using PureMVC.Patterns;


public class HeartProxy : BaseProxy
{
    public static string NAME = "HeartProxy";
    private void HeartResponse(ResponseVo responseVo)
    {
        SendNotification(LoginNotification.Heart , responseVo as HeartRes);
    }

	public HeartProxy():base(NAME,null)
	{
		base.RegisterNotifictionName(HeartResponse, typeof(HeartRes));
	}

   

    public  void SendHeart(Heart heartVo)
    {
        GLogger.Log("=============================发送心跳");
        base.Send(heartVo);
    }
}
