// Stand-in for PureMVC's Notification (C# port).
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name) : this(name, null, null) { }

        public Notification(string name, object body) : this(name, body, null) { }

        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; private set; }
        public object Body { get; set; }
        public string Type { get; set; }
    }
}
