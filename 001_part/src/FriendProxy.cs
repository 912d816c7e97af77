/*
 * Routes the friend feature's network traffic in both directions. The constructor pairs each of
 * seven response types with a private handler through RegisterNotifictionName. Each handler casts
 * the incoming ResponseVo to its type and republishes it as the body of a GetMainViewNotification,
 * so listeners receive the typed message. The public Send methods pass a request straight to
 * BaseProxy.Send, and some of them also log a line.
 */
using UnityEngine;
using PureMVC.Patterns;


public class FriendProxy : BaseProxy
{
    public static string NAME = "FriendProxy";


	

    /// <summary>
    /// Each registration couples a handler to the concrete type its cast expects; pairing a handler
    /// with a different type would make its as cast yield null.
    /// </summary>
    public FriendProxy():base(NAME,null)
    {
        RegisterNotifictionName(FindResultResponse, typeof(GetNickNameResponse));
        RegisterNotifictionName(AddresultResponse, typeof(ApplyFriendResponse));
        RegisterNotifictionName(LikeResponse, typeof(StartWorshipResponse));
        RegisterNotifictionName(PKResponse, typeof(StartPkResponse));
        RegisterNotifictionName(DelResponse, typeof(DelFriendResponse));
		RegisterNotifictionName(ApplyReplyResponses,typeof(ApplyReplyResponse));
		RegisterNotifictionName(RandomReferResponses,typeof(RandomReferResponse));
    }
	private  void RandomReferResponses(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.RandomReferResponses, responseVo as RandomReferResponse);
	}
	private  void ApplyReplyResponses(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.ReplyFriendResponses, responseVo as ApplyReplyResponse);

	}

    private   void DelResponse(ResponseVo responseVo)
    {
		SendNotification(GetMainViewNotification.DelFriend, responseVo as DelFriendResponse);
    }

    private   void FindResultResponse(ResponseVo responseVo)
    {
		SendNotification(GetMainViewNotification.FindFriendView, responseVo as GetNickNameResponse);

    }

    private  void AddresultResponse(ResponseVo responseVo)
    {
		SendNotification(GetMainViewNotification.AddFriendView, responseVo as ApplyFriendResponse);
    }

    /// <summary>
    /// Besides forwarding, both the worship and PK handlers log a warning on every arrival.
    /// </summary>
    private   void LikeResponse(ResponseVo responseVo)
    {
        SendNotification(GetMainViewNotification.LIKE, responseVo as StartWorshipResponse);
        GLogger.LogWarning("接受膜拜信息*********************");
    } 
    private   void PKResponse(ResponseVo responseVo)
    {
        SendNotification(GetMainViewNotification.PK, responseVo as StartPkResponse);
        GLogger.LogWarning("接受PK信息*********************");
    }

    /// <summary>
    /// Requests are sent as given, and no field is checked here.
    /// </summary>
    public  void SendFindFriend(GetNickNameRequest GetNickInfoVo)
    {

        base.Send(GetNickInfoVo);
    }


    public  void SendADDFriend(ApplyFriendRequest ADDInfoVo)
    {
        base.Send(ADDInfoVo);
        GLogger.LogWarning("发送添加好友发送添加好友发送添加好友发送添加好友*********************");
    }

    public  void SendApplyFriend(ApplyReplyRequest ApplyFriend)
    {

        base.Send(ApplyFriend);
    }

    public  void SendLikeInfo(StartWorshipRequest LikeInfoVo)
    {
        GLogger.LogWarning("发送膜拜信息*********************");
        base.Send(LikeInfoVo);
    }

    public  void SendPKInfo(StartPkRequest PKInfoVo)
    {
        GLogger.LogWarning("发送PK信息*********************");
        base.Send(PKInfoVo);
    }
    public  void SendDelFriend(DelFriendRequest DelInfoVo)
    {
        base.Send(DelInfoVo);
    }
	public void SendRandomRefer(RandomReferRequest ADDInfoVo)
	{
		base.Send(ADDInfoVo);

	}
}
