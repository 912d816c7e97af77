using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Claims the attachments of one mail. The body is a GainGiftRequest; the reply comes back through
/// MailProxy as GetMainViewNotification.MailContentView.
/// </summary>
public class MailContentCommand : SimpleCommand
{
    public static string Name = "MailContentCommand";

    public override void Execute(INotification notification)
    {
        MailProxy proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        GainGiftRequest request = notification.Body as GainGiftRequest;
        proxy.GainGift(request);
    }
}
