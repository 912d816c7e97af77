/*
 * Sends sign-in check requests and maps SignInCheckedResponse replies to GetMainViewProxyResponse.
 * That handler re-sends each reply as the EquipmentsNotification.SignInView notification, which
 * SignInMediator handles.
 */
using UnityEngine;
using PureMVC.Patterns;

public class SignInCheckedProxy : BaseProxy
{
    public static string NAME = "SignInCheckedProxy";
    public SignInCheckedProxy()
        : base(NAME, null)
    {
        RegisterNotifictionName(GetMainViewProxyResponse, typeof(SignInCheckedResponse));
    }

    private void GetMainViewProxyResponse(ResponseVo responseVo)
    {
        SendNotification(EquipmentsNotification.SignInView, responseVo as SignInCheckedResponse);
    }


    public void SendSignInCheckedVoRequest(SignInCheckedRequest SignInCheckedVo)
    {
        Send(SignInCheckedVo);
    }
}
