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
        World.Spoiled = true;
        NetworkSocket.GetInstance().Disconnect();
        KickOffManage.isKickOff = false;
        ApplicationFacade.GetInstance().StartUp();
        CoreConstant.PORT = Server.TcpPort;
        NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
    }
}

/// <summary>
/// The program as the example starts it, once per test run: boot scene, resource update, configs,
/// login of a new player through the nickname dialog, LoginStart. Job tests start from here.
/// </summary>
public static class World
{
    public const string Device = "world-device";
    static bool booted;

    /// <summary>Set by tests that point the socket elsewhere; Ready logs the world's player in again.</summary>
    public static bool Spoiled;

    public static void Ready()
    {
        if (!booted)
        {
            booted = true;
            UnityEngine.Host.Reset();
            UnityEngine.Host.LogToConsole = false;
            UnityEngine.Host.DeviceUniqueIdentifier = Device;
            string persistent = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Scenes.Install(System.IO.Path.Combine(Stand.Root, "data"), persistent, Stand.Server.TcpPort, Stand.Server.HttpPort);
            Scenes.Boot();
            Assert.True(Program.Run(3000), "the start chain did not reach LoginStart");
            Spoiled = false;
        }
        if (Spoiled)
        {
            LoginAgain();
        }
    }

    /// <summary>The Login scene again (a fresh connection): the known account takes the PlayerLogin path.</summary>
    public static void LoginAgain()
    {
        NetworkSocket.GetInstance().Disconnect();
        KickOffManage.isKickOff = false;
        ApplicationFacade.GetInstance().StartUp();
        CoreConstant.PORT = Stand.Server.TcpPort;
        NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
        UserInfos.GetInstance().signInMonth = 0;
        UnityEngine.Application.LoadLevel("Login");
        Assert.True(Program.Run(3000), "the login did not reach LoginStart");
        Spoiled = false;
    }
}
