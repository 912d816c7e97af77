using System;
using PureMVC.Patterns;

/// <summary>
/// Base of the game's proxies: registers the response types a proxy handles with NetworkSocket and
/// sends its requests through it.
/// </summary>
public class BaseProxy : Proxy
{
    public BaseProxy(string proxyName)
        : base(proxyName, null)
    {
    }

    public BaseProxy(string proxyName, object data)
        : base(proxyName, data)
    {
    }

    /// <summary>
    /// Responses with responseType's key (module_cmd) are decoded as responseType and reach handler
    /// on the main thread. For a key already registered, the first handler stays.
    /// </summary>
    protected void RegisterNotifictionName(Action<ResponseVo> handler, Type responseType)
    {
        NetworkSocket.GetInstance().RegisterCallBack(handler, responseType);
    }

    public void Send(RequestVO vo)
    {
        NetworkSocket.GetInstance().SendMessage(vo);
    }
}
