using UnityEngine;
using Xunit;

/// <summary>Helpers of the run-end tests.</summary>
static class RunEnd
{
    /// <summary>The scene's script of that type (null when none).</summary>
    public static T Find<T>() where T : Object
    {
        T[] all = Object.FindObjectsOfType<T>();
        return all.Length > 0 ? all[0] : null;
    }

    /// <summary>The world's player with the main menu's data (GetMainView's click), as before a run.</summary>
    public static void Ready()
    {
        World.Ready();
        if (UserInfos.GetInstance().tempPlayerPropVO != null) return;
        if (Application.loadedLevelName != "LoginStart")
        {
            Application.LoadLevel("LoginStart");
            Host.Frame();
        }
        GetMainView start = Find<GetMainView>();
        Host.Frame();
        UIEventListener.Get(start.mainViewBtn.gameObject).onClick(start.mainViewBtn.gameObject);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300));
    }

    /// <summary>The pause window as GamePause.ShowPauseGUI opens it in a run (the buff panel it looks up beside it).</summary>
    public static GamePausePop PauseWindow()
    {
        Application.LoadLevel("TestGame");
        Host.Frame();
        new GameObject("ShowBuff").tag = "ShowBuff";
        GameObject root = new GameObject("UIRoot");
        GamePausePop pop = NGUITools.AddChild(root, ResManager.Load("Prefab/Game/GamePauseWindow")).GetComponent<GamePausePop>();
        Host.Frame();
        return pop;
    }

    public static void Click(Component widget)
    {
        UIEventListener.Get(widget.gameObject).onClick(widget.gameObject);
    }
}

public class RunEndTests
{
    [Fact]
    public void AFinishedRunIsSentAndItsCornScoreAndCountersReachTheServer()
    {
        RunEnd.Ready();
        Server.Player player = Stand.Server.GetPlayer(World.Device);
        int corn, distanceTask;
        lock (Stand.Server.Sync)
        {
            corn = player.corn;
            distanceTask = player.tasks.Find(t => t.taskId == (int)TaskConfig.TaskId.ONCE_FLY_DISTANCE).curNum;
        }
        UserInfos.GetInstance().currentScore = 2550;
        UserInfos.GetInstance().finialDistance = 100;
        var answer = Probe.Listen(FinishGameNotification.FinishGames);
        Application.LoadLevel("GameOver");
        Assert.True(Host.RunUntil(() => answer.Got.Count > 0, 200));
        answer.Stop();

        FinishGameView view = RunEnd.Find<FinishGameView>();
        Assert.True(view.backBtn.gameObject.activeSelf);
        Assert.Equal(25, view.tempCorn);
        Assert.Equal(100 * 10 + 2550, view.tempScore);
        lock (Stand.Server.Sync)
        {
            Assert.Equal(corn + 25, player.corn);
            Assert.Equal(view.tempScore, player.lastScore);
            Assert.Equal(distanceTask + 100, player.tasks.Find(t => t.taskId == (int)TaskConfig.TaskId.ONCE_FLY_DISTANCE).curNum);
        }
        Assert.Equal(corn + 25, UserInfos.GetInstance().cornNum);
        Assert.True(UserInfos.GetInstance().highScore >= view.tempScore);

        UIEventListener.Get(view.backBtn.gameObject).onClick(view.backBtn.gameObject);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 30));
    }

    [Fact]
    public void GivingUpARunFromThePauseWindowReportsTheUsedBuffsAndGoesToMain()
    {
        RunEnd.Ready();
        Server.Player player = Stand.Server.GetPlayer(World.Device);
        lock (Stand.Server.Sync) player.props[40006] = new PlayerPropVO { propId = 40006, count = 2 };
        GameBuff.GetInstance().superProtectState = 1;
        var answer = Probe.Listen(GameNotification.GiveUpGame);
        RunEnd.Click(RunEnd.PauseWindow().exit);
        Host.Frame();
        RunEnd.Click(RunEnd.Find<ExitGame>().yes);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 100));
        answer.Stop();
        Assert.Single(answer.Got);
        lock (Stand.Server.Sync) Assert.Equal(1, player.props[40006].count);
        GameBuff.GetInstance().superProtectState = 0;
    }

    [Fact]
    public void RestartingARunGivesItUpAndMarksTheNextForTheMainMenu()
    {
        RunEnd.Ready();
        RunEnd.Click(RunEnd.PauseWindow().restart);
        Host.Frame();
        RunEnd.Click(RunEnd.Find<RestartGame>().yes);
        Assert.True(UserInfos.GetInstance().isRestartGame);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 100));
    }
}
