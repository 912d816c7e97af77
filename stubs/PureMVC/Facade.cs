// Stand-in for PureMVC's Facade (C# port): proxies, mediators and commands in one registry.
// A notification reaches every registered mediator that lists it, and the command registered
// under its name runs as a new instance each time.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Facade : IFacade
    {
        /// <summary>The one facade of the program; the subclass's GetInstance sets it.</summary>
        protected static IFacade instance;

        private readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();
        private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
        private readonly Dictionary<string, List<IMediator>> observers = new Dictionary<string, List<IMediator>>();
        private readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();

        /// <summary>
        /// This constructor is empty, unlike PureMVC's, which runs InitializeFacade to set up its
        /// model, view and controller.
        /// </summary>
        protected Facade()
        {
        }

        /// <summary>What Notifier.Facade returns.</summary>
        public static IFacade Instance
        {
            // Null until a subclass's GetInstance sets instance, unlike PureMVC, where Instance
            // creates a plain Facade when none exists.
            get { return instance; }
        }

        public void RegisterProxy(IProxy proxy)
        {
            proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            return proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public bool HasProxy(string proxyName)
        {
            return proxies.ContainsKey(proxyName);
        }

        public IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy = RetrieveProxy(proxyName);
            if (proxy != null)
            {
                proxies.Remove(proxyName);
                proxy.OnRemove();
            }
            return proxy;
        }

        /// <summary>A second mediator under a name already registered is ignored.</summary>
        public void RegisterMediator(IMediator mediator)
        {
            if (mediators.ContainsKey(mediator.MediatorName))
            {
                return;
            }
            mediators[mediator.MediatorName] = mediator;
            IList<string> interests = mediator.ListNotificationInterests();
            if (interests != null)
            {
                foreach (string name in interests)
                {
                    List<IMediator> list;
                    if (!observers.TryGetValue(name, out list))
                    {
                        list = new List<IMediator>();
                        observers[name] = list;
                    }
                    list.Add(mediator);
                }
            }
            mediator.OnRegister();
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            return mediators.TryGetValue(mediatorName, out mediator) ? mediator : null;
        }

        public bool HasMediator(string mediatorName)
        {
            return mediators.ContainsKey(mediatorName);
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator = RetrieveMediator(mediatorName);
            if (mediator != null)
            {
                mediators.Remove(mediatorName);
                foreach (List<IMediator> list in observers.Values)
                {
                    list.Remove(mediator);
                }
                mediator.OnRemove();
            }
            return mediator;
        }

        public void RegisterCommand(string notificationName, Type commandType)
        {
            commands[notificationName] = commandType;
        }

        public bool HasCommand(string notificationName)
        {
            return commands.ContainsKey(notificationName);
        }

        public void RemoveCommand(string notificationName)
        {
            commands.Remove(notificationName);
        }

        public void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        public void SendNotification(string notificationName, object body)
        {
            NotifyObservers(new Notification(notificationName, body));
        }

        public void SendNotification(string notificationName, object body, string type)
        {
            NotifyObservers(new Notification(notificationName, body, type));
        }

        /// <summary>
        /// Runs the command registered under the name, then every mediator that listed the name
        /// and is still registered when its turn comes (handlers may add or remove mediators).
        /// </summary>
        public void NotifyObservers(INotification notification)
        {
            Type commandType;
            // The command always runs before any mediator here, unlike PureMVC, which notifies the
            // command and the mediators in the order they registered.
            if (commands.TryGetValue(notification.Name, out commandType))
            {
                ICommand command = (ICommand)Activator.CreateInstance(commandType);
                command.Execute(notification);
            }
            List<IMediator> list;
            if (observers.TryGetValue(notification.Name, out list))
            {
                foreach (IMediator mediator in list.ToArray())
                {
                    IMediator current;
                    // A mediator removed by an earlier handler is skipped here, whereas PureMVC
                    // notifies from a copy taken beforehand and still reaches it.
                    if (mediators.TryGetValue(mediator.MediatorName, out current) && current == mediator)
                    {
                        mediator.HandleNotification(notification);
                    }
                }
            }
        }
    }
}
