using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Asks for the main-screen data. The body (the GetMainView view) is not read; the reply comes back
/// through GetMainViewProxy as GetMainViewNotification.GetMainView.
/// </summary>
public class GetMainViewCommand : SimpleCommand
{
    public static string Name = "GetMainViewCommand";

    public override void Execute(INotification notification)
    {
        GetMainViewProxy proxy = Facade.RetrieveProxy(GetMainViewProxy.NAME) as GetMainViewProxy;
        GetMainViewRequest request = new GetMainViewRequest();
        proxy.SendMainView(request);
    }
}
