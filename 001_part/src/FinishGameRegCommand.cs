/*
 * Setup command that registers a new FinishGameProxy and binds the FinishGameCommand name to its
 * type. Later FinishGameCommand notifications need both in place before they can find the proxy.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FinishGameRegCommand : SimpleCommand {
    public static string Name = "FinishGameRegCommand";

    public FinishGameRegCommand () : base () {
    }
    public override void Execute (INotification notification) {
        base.Facade.RegisterProxy (new FinishGameProxy ());
        base.Facade.RegisterCommand(FinishGameCommand.Name,typeof(FinishGameCommand));
    }


}
