using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Mail requests (module 7). Opening a mail, claiming one mail and claiming all mails each have a
/// reply registered here. Deleting sends DelMailRequest, whose DelMailResponse is handled by
/// PublicProxy, since the server also pushes it on its own.
/// </summary>
public class MailProxy : BaseProxy
{
	public static string NAME = "MailProxy";

	public MailProxy() : base(NAME, null)
	{
		RegisterNotifictionName(MailInfoResponses, typeof(MailInfoResponse));
		RegisterNotifictionName(GainGiftResponses, typeof(GainGiftResponse));
		RegisterNotifictionName(GainAllResponses, typeof(GainAllResponse));
	}

	// MailMediator (and MailTitleMediator where a row registers one) opens the content panel from it.
	private void MailInfoResponses(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.MailTitleView, responseVo as MailInfoResponse);
	}

	private void GainGiftResponses(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.MailContentView, responseVo as GainGiftResponse);
	}

	private void GainAllResponses(ResponseVo responseVo)
	{
		SendNotification(GetMainViewNotification.MailGainAll, responseVo as GainAllResponse);
	}

	public void MailInfo(MailInfoRequest request)
	{
		Send(request);
	}

	public void GainGift(GainGiftRequest request)
	{
		Send(request);
	}

	public void GainAll(GainAllRequest request)
	{
		Send(request);
	}

	public void MailDelete(DelMailRequest request)
	{
		Send(request);
	}
}
