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
}
