/*
 * Sends pet selection requests and rebroadcasts each SelectedPetResponse as the SelectedPetView
 * notification.
 */
using PureMVC.Patterns;

public class SelectedPetProxy : BaseProxy 
{
    public static new string NAME = "SelectedPetProxy";

    public SelectedPetProxy()
        : base(NAME, null)
    {
        RegisterNotifictionName(GetMainViewProxyResponse, typeof(SelectedPetResponse));
    }

    private void GetMainViewProxyResponse(ResponseVo responseVo)
    {
        // The body is null if the reply is not a SelectedPetResponse.
        SendNotification(EquipmentsNotification.SelectedPetView, responseVo as SelectedPetResponse);
    }

    public void  SendSelectedPetRequest(SelectedPetRequest SelectedPetVo)
    {
        Send(SelectedPetVo);
    }
}
