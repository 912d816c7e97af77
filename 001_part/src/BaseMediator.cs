using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Base of the game's mediators. A subclass fills HandlerFun in ListNotificationInterests through
/// AddToHandlerFunList and returns its keys; HandleNotification then calls the handler of the
/// notification's name with its body.
/// </summary>
public class BaseMediator : Mediator
{
    public Dictionary<string, Action<object>> HandlerFun = new Dictionary<string, Action<object>>();

    public BaseMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// A second handler for the same name replaces the first.
    /// </summary>
    public void AddToHandlerFunList(string notificationName, Action<object> handler)
    {
        HandlerFun[notificationName] = handler;
    }

    public void AddToHandlerFunList<T>(string notificationName, Action<T> handler)
    {
        HandlerFun[notificationName] = body => handler((T)body);
    }

    public override void HandleNotification(INotification notification)
    {
        Action<object> handler;
        if (HandlerFun.TryGetValue(notification.Name, out handler))
        {
            handler(notification.Body);
        }
    }

    /// <summary>
    /// Destroys a scene object, as MonoBehaviour.Destroy does for views.
    /// </summary>
    public void Destroy(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }
}
