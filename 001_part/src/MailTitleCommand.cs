using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Opens one mail. The body is a MailInfoRequest; the content comes back through MailProxy as
/// GetMainViewNotification.MailTitleView.
/// </summary>
public class MailTitleCommand : SimpleCommand
{
    public static string Name = "MailTitleCommand";

    public override void Execute(INotification notification)
    {
        MailProxy proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        MailInfoRequest request = notification.Body as MailInfoRequest;
        proxy.MailInfo(request);
    }
}
