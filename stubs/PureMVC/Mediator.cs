// Stand-in for PureMVC's Mediator (C# port).
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Mediator : Notifier, IMediator
    {
        public const string NAME = "Mediator";

        public Mediator() : this(NAME, null) { }

        public Mediator(string mediatorName) : this(mediatorName, null) { }

        public Mediator(string mediatorName, object viewComponent)
        {
            MediatorName = mediatorName ?? NAME;
            ViewComponent = viewComponent;
        }

        public string MediatorName { get; protected set; }

        public object ViewComponent { get; set; }

        /// <summary>Read once, when the facade registers the mediator.</summary>
        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
