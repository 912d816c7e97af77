// Stand-in for PureMVC's Proxy (C# port).
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Proxy : Notifier, IProxy
    {
        public const string NAME = "Proxy";

        public Proxy() : this(NAME, null) { }

        public Proxy(string proxyName) : this(proxyName, null) { }

        public Proxy(string proxyName, object data)
        {
            ProxyName = proxyName ?? NAME;
            Data = data;
        }

        public string ProxyName { get; protected set; }

        public object Data { get; set; }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
