/*
 * Handles its notification by fetching the registered MailProxy and passing it the DelMailRequest
 * carried in the body.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class MailDeleteCommand : SimpleCommand {

    public static new string Name = "MailDeleteCommand";

    public override void Execute(INotification notification)
    {
        MailProxy mailProxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        DelMailRequest delMailRequest = notification.Body as DelMailRequest;
        mailProxy.MailDelete(delMailRequest);
    }
}
