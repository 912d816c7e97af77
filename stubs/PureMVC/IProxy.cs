// Stand-in for PureMVC's IProxy (C# port): a named data holder.
namespace PureMVC.Interfaces
{
    public interface IProxy
    {
        string ProxyName { get; }
        object Data { get; set; }
        void OnRegister();
        void OnRemove();
    }
}
