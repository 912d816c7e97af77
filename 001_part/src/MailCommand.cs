using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Claims the attachments of all mails of one type. The body is a GainAllRequest; the reply comes
/// back through MailProxy as GetMainViewNotification.MailGainAll.
/// </summary>
public class MailCommand : SimpleCommand
{
    public static string Name = "MailCommand";

    public override void Execute(INotification notification)
    {
        MailProxy proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        GainAllRequest request = notification.Body as GainAllRequest;
        proxy.GainAll(request);
    }
}
