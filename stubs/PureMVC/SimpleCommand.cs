// Stand-in for PureMVC's SimpleCommand (C# port). ICommand itself is the game's (Define.cs).
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification)
        {
        }
    }
}
