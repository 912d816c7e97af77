using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

// The game's facade and socket are process-wide singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Records the notifications it lists, as a view's mediator would receive them.</summary>
public class Probe : Mediator
{
    readonly string[] names;
    public readonly List<INotification> Got = new List<INotification>();

    public Probe(params string[] names) : base("Probe" + Guid.NewGuid(), null) { this.names = names; }

    public override IList<string> ListNotificationInterests() { return names; }

    public override void HandleNotification(INotification notification) { Got.Add(notification); }

    public static Probe Listen(params string[] names)
    {
        var probe = new Probe(names);
        ApplicationFacade.GetInstance().RegisterMediator(probe);
        return probe;
    }

    public void Stop() { ApplicationFacade.GetInstance().RemoveMediator(MediatorName); }
}

public static class Pump
{
    /// <summary>Hands received responses to their callbacks (PublicGameObject.Update's job) until done.</summary>
    public static void Until(Func<bool> done, int millis = 5000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(millis);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            NetworkSocket.GetInstance().trggleResponseMsg();
            System.Threading.Thread.Sleep(5);
        }
    }
}

/// <summary>The server stand-in for the test run (free ports on 127.0.0.1) and the game joined to it.</summary>
public static class Stand
{
    static Server.StubServer server;

    public static string Root
    {
        get
        {
            var dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory);
            while (!System.IO.File.Exists(System.IO.Path.Combine(dir.FullName, "Game.csproj"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public static Server.StubServer Server
    {
        get
        {
            if (server == null)
            {
                server = new Server.StubServer();
                server.Start(0, 0, System.IO.Path.Combine(Root, "data"));
            }
            return server;
        }
    }

    /// <summary>As GoLoginScene does: StartUp registers proxies and commands, then the socket connects.</summary>
    public static void Connect()
    {
        NetworkSocket.GetInstance().Disconnect();
        KickOffManage.isKickOff = false;
        ApplicationFacade.GetInstance().StartUp();
        CoreConstant.PORT = Server.TcpPort;
        NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
    }
}
