/*
 * Forwards a notification's body, cast to AcceptPkRequest, to the registered PKProxy's SendPKInfo.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class AcceptPkCommand : SimpleCommand
{
	public static string Name = "AcceptPkCommand";
    
    public AcceptPkCommand()
            : base()
    {
 
    }
	
    public override void Execute(INotification notification)
    {
       	// PKProxy must already be registered under its NAME, or proxy is null here.
       	PKProxy proxy = Facade.RetrieveProxy (PKProxy.NAME) as PKProxy;
        AcceptPkRequest acceptPkRequest = notification.Body as AcceptPkRequest;
        proxy.SendPKInfo(acceptPkRequest);
    }
 }
