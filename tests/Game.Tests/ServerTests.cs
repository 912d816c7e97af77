/*
 * Sends two logins through the facade's LoginCommand and checks the uids. Stand.Connect restarts
 * the facade against the stub server. A Probe collects LoginNotification.Login replies, and Pump
 * hands queued socket responses to their callbacks.
 */
using Xunit;

public class ServerTests
{
    [Fact]
    public void LoginThroughTheCommandsGetsAUidAndAnotherAccountAnotherUid()
    {
        Stand.Connect();
        var probe = Probe.Listen(LoginNotification.Login);
        ApplicationFacade.GetInstance().SendNotification(LoginCommand.Name, new Login { userName = "server-a", userPwd = "x" });
        // The second login goes out only after the first reply has arrived, so Got[0] is
        // server-a's reply and Got[1] is server-b's.
        Pump.Until(() => probe.Got.Count == 1);
        ApplicationFacade.GetInstance().SendNotification(LoginCommand.Name, new Login { userName = "server-b", userPwd = "x" });
        Pump.Until(() => probe.Got.Count == 2);
        probe.Stop();

        var first = Assert.IsType<LoginRes>(probe.Got[0].Body);
        var second = Assert.IsType<LoginRes>(probe.Got[1].Body);
        Assert.False(string.IsNullOrEmpty(first.uid));
        Assert.NotEqual(first.uid, second.uid);
        Assert.Equal(Stand.Server.GetUid("server-a"), first.uid);
    }
}
