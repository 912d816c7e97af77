/*
 * Sends achievement claim requests. When a ClickAchievementItemResponse arrives, it rebroadcasts
 * it as the ClickAchievementItemView notification.
 */
using PureMVC.Patterns;

public class ClickAchievementItemProxy : BaseProxy 
{
    public static new string NAME = "ClickAchievementItemProxy";

    public ClickAchievementItemProxy()
        : base(NAME, null)
    {
        // Pairs the handler with the response type, so a reply routes here only after this proxy
        // has been constructed.
        RegisterNotifictionName(GetMainViewProxyResponse, typeof(ClickAchievementItemResponse));
    }

    private void GetMainViewProxyResponse(ResponseVo responseVo)
    {
        SendNotification(EquipmentsNotification.ClickAchievementItemView, responseVo as ClickAchievementItemResponse);
    }

    public void  SendClickAchievementItemRequest(ClickAchievementItemRequest ClickAchievementItemVo)
    {
        Send(ClickAchievementItemVo);
    }
}
