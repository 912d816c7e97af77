/*
 * Drives the login flows end to end against the test server. Each test calls World.Ready, then
 * reloads the Login scene, sends facade notifications or calls UI click handlers, and polls with
 * Host.RunUntil until a Probe catches the answer or the scene or UserInfos show the result. Tests
 * that change the device identifier, platform type or connection undo it in finally blocks, or set
 * World.Spoiled before leaving. Several tests share LoginNewDevice, which logs in a fresh
 * Guid-named device without a character and hands back the nickname dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The login jobs past the start chain (StartTests covers a new player through the dialog and
// PlayerLogin for a known account): heartbeat, reconnect, kick-off, the dialog's refusals, a
// refused player login, device login over HTTP, the carrier SDK login callback.
public class LoginTests
{
    /// <summary>The Login scene for an account without a character: it logs in and opens the nickname dialog.</summary>
    static LoginRandomNameView LoginNewDevice(string device)
    {
        World.Spoiled = true;
        Host.DeviceUniqueIdentifier = device;
        Application.LoadLevel("Login");
        LoginRandomNameView dialog = null;
        // The wait succeeds only once the dialog exists and playName already shows a drawn name,
        // so the returned dialog is ready to type into; missing it within the bound of 100 fails
        // the calling test.
        Assert.True(Host.RunUntil(() =>
        {
            dialog = UnityEngine.Object.FindObjectsOfType<LoginRandomNameView>().FirstOrDefault();
            return dialog != null && !string.IsNullOrEmpty(dialog.playName.text);
        }, 100), "no nickname dialog");
        return dialog;
    }

    static void LoginRestoreDevice()
    {
        // Called from finally blocks so later tests log in as the world's own device again,
        // whatever the test changed.
        Host.DeviceUniqueIdentifier = World.Device;
    }

    static List<string> LoginTips()
    {
        // Collects the label text of every tip item now in the scene, so a tip can be looked up by
        // its exact text; tips from earlier steps stay in the list while their objects exist.
        return UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Select(t => t.label.text).ToList();
    }

    /// <summary>Whether the game's socket still counts itself connected (a reset shows once its receive fails).</summary>
    static bool LoginSocketUp()
    {
        // The socket field is private, so it is read through reflection off the NetworkSocket
        // singleton; Socket.Connected reflects only the last send or receive, which is why a
        // dropped connection shows here only after a receive fails.
        var field = typeof(NetworkSocket).GetField("socket", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        return ((System.Net.Sockets.Socket)field.GetValue(NetworkSocket.GetInstance())).Connected;
    }

    [Fact]
    public void TheHeartbeatTheLoginStartedBeatsWithinTenSecondsAndIsAnswered()
    {
        World.Ready();
        // The probe starts before the wait so an early heartbeat answer is caught, and it is
        // stopped before the asserts; the bound of 310 is what the failure message calls ten
        // seconds.
        var probe = Probe.Listen(LoginNotification.Heart);
        bool beat = Host.RunUntil(() => probe.Got.Count > 0, 310);
        probe.Stop();
        Assert.True(beat, "no heartbeat answered within 10 s");
        Assert.IsType<HeartRes>(probe.Got[0].Body);
    }

    [Fact]
    public void ARequestAfterALostConnectionReconnectsWithTheReconnectIdAndTheSessionGoesOn()
    {
        World.Ready();
        var server = new List<string>();
        // The log list is filled by the server and read later by the test thread, so both sides
        // take its lock.
        Stand.Server.Log = line => { lock (server) server.Add(line); };
        var probe = Probe.Listen(LoginNotification.UserReconnect, LoginNotification.LOGIN_GET_PLAERY_1);
        try
        {
            // After the server drops the device, the loop waits at most five seconds of real time,
            // polling every 2 ms, so the request below is sent while the client already counts
            // itself offline.
            Assert.True(Stand.Server.Drop(World.Device));
            var end = DateTime.UtcNow.AddSeconds(5);
            while (LoginSocketUp() && DateTime.UtcNow < end) System.Threading.Thread.Sleep(2);

            // Offline: the request is kept, a new connection sends it again (not logged in: status 5)
            // and the reconnect request logs the session in with the stored id.
            ApplicationFacade.GetInstance().SendNotification(GetPlayerCommand.Name);
            Assert.True(Host.RunUntil(() => probe.Got.Any(n => n.Name == LoginNotification.UserReconnect), 100), "no reconnect answer");
            var answer = (UserReconnectResponse)probe.Got.First(n => n.Name == LoginNotification.UserReconnect).Body;
            // Status 0 and an echoed reconnectId equal to the stored one show the session was
            // resumed; both the reconnect flag and the heart-stop flag must be cleared by then.
            Assert.Equal(0, answer.status);
            Assert.Equal(UserInfos.GetInstance().reconnectId, answer.reconnectId);
            Assert.False(UserInfos.GetInstance().isReConnect);
            Assert.False(UserInfos.GetInstance().isStopSendHeart);
            lock (server) Assert.Contains("-> status only 1_2 status 5", server);

            // A second request goes over the resumed session and must come back with the world
            // player's own id, so the session is still the same account.
            ApplicationFacade.GetInstance().SendNotification(GetPlayerCommand.Name);
            Assert.True(Host.RunUntil(() => probe.Got.Any(n => n.Name == LoginNotification.LOGIN_GET_PLAERY_1), 100), "no answer after the reconnect");
            var player = (GetPlayerRes)probe.Got.First(n => n.Name == LoginNotification.LOGIN_GET_PLAERY_1).Body;
            Assert.Equal(Stand.Server.GetPlayer(World.Device).playerId, player.playerId);
        }
        finally
        {
            probe.Stop();
            Stand.Server.Log = null;
            // The connection has been dropped and resumed, so the world is marked spoiled whatever
            // the outcome.
            World.Spoiled = true;
        }
    }

    [Fact]
    public void AKickOffClearsTheSessionAndShowsTheServerTipWhoseButtonQuits()
    {
        World.Ready();
        World.Spoiled = true;
        Assert.True(Stand.Server.KickOff(World.Device));
        ReConnectServer tip = null;
        // The try opens only after the tip is found, so tip is never null in the finally block.
        Assert.True(Host.RunUntil(() => (tip = UnityEngine.Object.FindObjectsOfType<ReConnectServer>().FirstOrDefault()) != null, 100), "no kick-off tip");
        try
        {
            Assert.True(KickOffManage.isKickOff);
            Assert.Null(UserInfos.GetInstance().reconnectId);
            Host.RunFrames(1);
            Assert.Equal("服务器正在维护中......", tip.content.text);

            // The button's registered click handler is called directly; the quit shows through
            // Host.QuitRequested, which the finally block resets.
            UIEventListener.Get(tip.reConnectBtn.gameObject).onClick(tip.reConnectBtn.gameObject);
            Assert.True(Host.QuitRequested);
        }
        finally
        {
            Host.QuitRequested = false;
            UnityEngine.Object.Destroy(tip.gameObject);
        }
    }

    [Fact]
    public void TheNicknameDialogSendsTheTypedNameAndRefusesAnEmptyOrForbiddenOneBeforeSendingAndSaysATakenOneIsUsed()
    {
        World.Ready();
        // The world player's nickname is one the server already holds, which makes it the taken
        // name for the fresh device.
        string taken = Stand.Server.GetPlayer(World.Device).nickName;
        string device = "login-new-" + Guid.NewGuid().ToString("N");
        LoginRandomNameView dialog = LoginNewDevice(device);
        var probe = Probe.Listen(LoginNotification.LoginRandom);
        try
        {
            // The player types each name into the dialog's input and presses login.
            foreach (string name in new[] { "", "GM" + taken, taken })
            {
                dialog.inputName.value = name;
                UIEventListener.Get(dialog.login.gameObject).onClick(dialog.login.gameObject);
            }
            // Waiting for the taken-name tip, which needs a server answer, is enough: the
            // empty-name and forbidden-name tips come from the dialog alone and must already be
            // shown.
            Assert.True(Host.RunUntil(() => LoginTips().Contains("昵称已被使用!"), 100), "no taken-name tip");
            Assert.Contains("角色昵称不能为空，请输入1～6为用户名!", LoginTips());
            Assert.Contains("非法字符！", LoginTips());
            // Only the taken name went to the server; the account has no character and stays in the dialog.
            Assert.Equal(new short[] { (short)ResponseStatus.RANDOM_NAME_USED }, probe.Got.Select(n => ((LoginRandomRes)n.Body).status).ToArray());
            Assert.Null(Stand.Server.GetPlayer(device));
            Assert.Equal("Login", Application.loadedLevelName);

            // device is "login-new-" (10 characters) plus 32 hex digits, so Substring(10, 4) takes
            // the Guid's first four digits; a Guid starting 3f9a gives the prefix plus "3f9a", six
            // characters in all and new each run.
            string typed = "车手" + device.Substring(10, 4);
            dialog.inputName.value = typed;
            UIEventListener.Get(dialog.login.gameObject).onClick(dialog.login.gameObject);
            // Both the LoginStart scene and the typed name in UserInfos are required, then the
            // server record must hold the same nickname.
            Assert.True(Host.RunUntil(() => Application.loadedLevelName == "LoginStart" && UserInfos.GetInstance().playerName == typed, 300), "not logged in as " + typed);
            Assert.Equal(typed, Stand.Server.GetPlayer(device).nickName);
        }
        finally
        {
            probe.Stop();
            LoginRestoreDevice();
        }
    }

    [Fact]
    public void TheDialogDrawsEveryLastAndFirstNameOfTheNameTable()
    {
        World.Ready();
        LoginRandomNameView dialog = LoginNewDevice("login-new-" + Guid.NewGuid().ToString("N"));
        // Only the dialog object is needed from here on, so the device is restored at once.
        LoginRestoreDevice();
        // strText holds two '|'-separated lists split by a comma; expected joins each entry of the
        // second list with each of the first, second one first, and must come to 25 distinct
        // names.
        string[] parts = dialog.strText.Split(',');
        var expected = new HashSet<string>(parts[1].Split('|').SelectMany(last => parts[0].Split('|').Select(first => last + first)));
        var drawn = new HashSet<string>();
        // Each call redraws into playName; if draws were uniform over 25 names, a given one would
        // be missed in 600 draws with chance (24/25)^600, about 2e-11.
        for (int i = 0; i < 600; i++)
        {
            dialog.GetRandomNames(dialog.strText, "", false);
            drawn.Add(dialog.playName.text);
        }
        Assert.Equal(25, expected.Count);
        Assert.True(expected.SetEquals(drawn), "not drawn: " + string.Join(" ", expected.Except(drawn)));
    }

    [Fact]
    public void APlayerLoginTheServerRefusesStaysOnTheLoginScreenWithTheReason()
    {
        World.Ready();
        string device = "login-new-" + Guid.NewGuid().ToString("N");
        LoginNewDevice(device);
        try
        {
            // The account has no character yet: the server answers PLAYER_LOGIN_FAILED.
            UserInfos.GetInstance().playersId = Stand.Server.GetPlayer(World.Device).playerId;
            ApplicationFacade.GetInstance().SendNotification(PlayerLoginCommand.Name);
            Assert.True(Host.RunUntil(() => LoginTips().Contains("角色登陆错误!"), 100), "no refusal tip");
            // Thirty more frames make sure no later scene change follows the refusal.
            Host.RunFrames(30);
            Assert.Equal("Login", Application.loadedLevelName);
        }
        finally
        {
            LoginRestoreDevice();
        }
    }

    [Fact]
    public void DeviceLoginOverHttpRegistersTheDeviceAndLogsInWithItsUserId()
    {
        World.Ready();
        string device = "login-dev-" + Guid.NewGuid().ToString("N");
        LoginNewDevice(device);
        try
        {
            var mediator = (LoginMediator)ApplicationFacade.GetInstance().RetrieveMediator(LoginMediator.NAME);
            LoginView view = mediator.GetLoginView();
            var probe = Probe.Listen(LoginNotification.Login);
            mediator.TeldaLorRegisterUser();
            bool answered = Host.RunUntil(() => probe.Got.Count > 0, 100);
            probe.Stop();
            Assert.True(answered, "no login after the device login");

            // The device login leaves the device as both device name and nickname, the fixed app
            // key and a positive user id, whose string the server maps to the uid in the Login
            // answer.
            Assert.Equal(device, view.serverDeviceName);
            Assert.Equal("teldaLor", view.serverAppkey);
            Assert.Equal(device, view.NickName);
            Assert.True(view.TeldaLorUserId > 0);
            Assert.Equal(Stand.Server.GetUid(view.TeldaLorUserId.ToString()), ((LoginRes)probe.Got[0].Body).uid);
        }
        finally
        {
            LoginRestoreDevice();
        }
    }

    [Fact]
    public void OnACarrierPlatformTheLoginWaitsForTheSdkAndItsCallbackLogsInWithThePlatformId()
    {
        World.Ready();
        // The platform type is saved here and restored in finally, together with the platform
        // login fields the callback sets.
        int platform = PlatformUserInfos.GetInstance().currentPlatformType;
        PlatformUserInfos.GetInstance().currentPlatformType = BaseSDKPlatform.SDK_TYPE_CHINAMOBLIE;
        string platformId = "login-carrier-" + Guid.NewGuid().ToString("N");
        try
        {
            World.Spoiled = true;
            var probe = Probe.Listen(LoginNotification.Login);
            // Calls recorded before this load are skipped; a gotoLogin call among the new ones and
            // no Login answer yet show the login is waiting for the SDK.
            int calls = AndroidJavaObject.Calls.Count;
            Application.LoadLevel("Login");
            Host.RunFrames(30);
            Assert.Contains(AndroidJavaObject.Calls.Skip(calls), c => c.member == "gotoLogin");
            Assert.Empty(probe.Got);

            // The SDK answers by method name on the object that holds PlatformLogin.
            PlatformLogin.GetInstance().gameObject.SendMessage("SDKLoginCallBack", "true*" + platformId + "*yidong");
            bool answered = Host.RunUntil(() => probe.Got.Count > 0, 100);
            probe.Stop();
            Assert.True(answered, "no login after the SDK callback");
            Assert.Equal(Stand.Server.GetUid(platformId), ((LoginRes)probe.Got[0].Body).uid);
        }
        finally
        {
            PlatformUserInfos.GetInstance().currentPlatformType = platform;
            PlatformUserInfos.GetInstance().isPlatformLogin = false;
            PlatformUserInfos.GetInstance().platformId = null;
        }
    }
}
