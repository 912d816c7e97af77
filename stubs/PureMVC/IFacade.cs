// Stand-in for PureMVC's IFacade (C# port): the registry of proxies, mediators and commands.
using System;

namespace PureMVC.Interfaces
{
    public interface IFacade : INotifier
    {
        void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(string proxyName);
        bool HasProxy(string proxyName);
        IProxy RemoveProxy(string proxyName);

        void RegisterMediator(IMediator mediator);
        IMediator RetrieveMediator(string mediatorName);
        bool HasMediator(string mediatorName);
        IMediator RemoveMediator(string mediatorName);

        void RegisterCommand(string notificationName, Type commandType);
        bool HasCommand(string notificationName);
        void RemoveCommand(string notificationName);

        void NotifyObservers(INotification notification);
    }
}
