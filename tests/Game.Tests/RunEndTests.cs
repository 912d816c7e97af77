using System.Linq;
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

    /// <summary>The server's task counters of the world's player when the test began.</summary>
    static int[][] tasks;

    /// <summary>The world's player with the main menu's data (GetMainView's click, the menu started), as before a run.</summary>
    public static void Ready()
    {
        World.Ready();
        lock (Stand.Server.Sync) tasks = Stand.Server.GetPlayer(World.Device).tasks.Select(t => new[] { t.curNum, t.state }).ToArray();
        UserInfos.GetInstance().isNewPlayer = false;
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
        // The menu's Start equips the owned driver, car and pet before a test sets its own state.
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(MainStartGameMediator.NAME), 5));
    }

    /// <summary>The server's tasks back as the test found them: a run's end counts them, and no task it finished outlives the test.</summary>
    public static void RestoreTasks()
    {
        if (tasks == null) return;
        lock (Stand.Server.Sync)
        {
            System.Collections.Generic.List<PlayerTaskVO> now = Stand.Server.GetPlayer(World.Device).tasks;
            for (int i = 0; i < tasks.Length; i++)
            {
                now[i].curNum = tasks[i][0];
                now[i].state = tasks[i][1];
            }
        }
        tasks = null;
    }

    /// <summary>The pause window as the run's pause button opens it (GamePause.ShowPauseGUI).</summary>
    public static GamePausePop PauseWindow()
    {
        Stage();
        Host.RunFrames(5);
        Click(Find<GamePause>().pause);
        Host.Frame();
        return Find<GamePausePop>();
    }

    /// <summary>The run (the TestGame scene, whose camera spawns the car) with the default driver and car.</summary>
    public static void Stage()
    {
        // What an earlier test's run left behind, cleared as the end of a run (give up) clears it.
        GameBoss.GetInstant().Clean();
        TempValue.GetInstance().SetDefaultValue();
        UserInfos.GetInstance().CleadOnceUserInfo();
        CarConfig.GetInstance().CleanThroughMidScene();
        CarConfig.GetInstance().awardLevel = false;
        CarConfig.GetInstance().isDeath = false;
        GameBuff.GetInstance().CleanBuffStatus();
        SkillConfig.GetInstance().Clean();
        CarConfig.GetInstance().driverIcon = "Driver1";
        CarConfig.GetInstance().carIcon = "Car1";
        UserInfos.GetInstance().driverNowPropId = 10001;
        UserInfos.GetInstance().carNowPropId = 20001;
        // The maps per road difficulty as the config parse counts them (a kick-off earlier in the
        // process drops them with UserInfos).
        for (int difficulty = 1; difficulty <= 5; difficulty++) UserInfos.GetInstance().roadType_Count[difficulty] = 2;
        Application.LoadLevel("TestGame");
        Host.Frame();
    }

    /// <summary>A blank part with the 2D body and colliders, `children` such parts in its GetCommponent, a tag and scripts.</summary>
    public static GameObject Part(string name, Transform parent, int children, string tag, params System.Type[] scripts)
    {
        GameObject go = Blank.Widget(name, parent);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<PolygonCollider2D>();
        Holder(go, children);
        if (tag != null) go.tag = tag;
        foreach (System.Type t in scripts) go.AddComponent(t);
        return go;
    }

    static GetCommponent Holder(GameObject go, int children)
    {
        GetCommponent holder = go.GetComponent<GetCommponent>() ?? go.AddComponent<GetCommponent>();
        holder.defaultGameObject = new GameObject[children];
        for (int i = 0; i < children; i++) holder.defaultGameObject[i] = Part(go.name + "_" + i, go.transform, 0, null);
        return holder;
    }

    /// <summary>
    /// The car driven (moved half a unit a frame while time runs, the physics engine's part) until the
    /// road has laid a piece with that script from the maps and the car is up to it; returns the piece.
    /// </summary>
    public static GameObject Drive<T>() where T : Component
    {
        Transform car = Find<CarControlor>().transform;
        for (int frames = 0; ; frames++)
        {
            T thing = Find<T>();
            if (thing != null && car.position.x >= thing.transform.position.x - 1) return thing.gameObject;
            Assert.True(frames < 300, "no " + typeof(T).Name + " on the road");
            if (Time.timeScale > 0) car.position += new Vector3(0.5f, 0, 0);
            Host.Frame();
        }
    }

    /// <summary>The piece touches the car's body, as the physics engine reports a contact; returns it.</summary>
    public static GameObject Hit(GameObject thing)
    {
        Find<BodyCollider>().gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(thing, new ContactPoint2D(thing.transform.position, Vector2.left)));
        return thing;
    }

    /// <summary>
    /// A run in which the car hits the map's enemy with no shield up, with the diamonds the server
    /// and the client hold at that moment; returns the server's player.
    /// </summary>
    public static Server.Player Crash(int serverDiamonds, int clientDiamonds)
    {
        Ready();
        Server.Player player = Stand.Server.GetPlayer(World.Device);
        lock (Stand.Server.Sync) player.diamonds = serverDiamonds;
        UserInfos.GetInstance().diamondNum = clientDiamonds;
        UserInfos.GetInstance().buyLifeCount = 0;
        Stage();
        Host.RunFrames(10);
        Hit(Drive<CommonEnemy>());
        return player;
    }

    /// <summary>
    /// The car of a started run drives into the map's deadly obstacle and the player declines the
    /// revive: the GameOver scene's view once the server has taken the result.
    /// </summary>
    public static FinishGameView End()
    {
        Hit(Drive<TouchDeathObstacle>());
        Component window = null;
        Assert.True(Host.RunUntil(() => (window = Find<BuyLifeRestartView>() ?? (Component)Find<DiamondIsNotEnoughToBuyLife>()) != null, 300));
        Host.Frame();
        Click(window is BuyLifeRestartView ? ((BuyLifeRestartView)window).No : ((DiamondIsNotEnoughToBuyLife)window).No);
        Assert.True(Over(100));
        return Find<FinishGameView>();
    }

    /// <summary>Frames until the run has ended in the GameOver scene and the server has taken its result.</summary>
    public static bool Over(int maxFrames)
    {
        FinishGameView view = null;
        return Host.RunUntil(() => Application.loadedLevelName == "GameOver" && (view = Find<FinishGameView>()) != null
            && ApplicationFacade.GetInstance().HasMediator(FinishGameMediator.NAME) && view.backBtn.gameObject.activeSelf, maxFrames + 10);
    }

    /// <summary>A mid-scene piece whose GetCommponent holds edge-collider markers with these tags, started.</summary>
    public static GameObject MidScenePiece(System.Type script, params string[] markers)
    {
        GameObject piece = Part(script.Name, null, markers.Length, null);
        GameObject[] parts = piece.GetComponent<GetCommponent>().defaultGameObject;
        for (int i = 0; i < markers.Length; i++)
        {
            parts[i].AddComponent<EdgeCollider2D>();
            parts[i].tag = markers[i];
        }
        piece.AddComponent(script);
        Host.Frame();
        return piece;
    }

    /// <summary>The car passes the piece: its markers meet the car's mid-scene sensor in order.</summary>
    public static void Pass(GameObject piece)
    {
        GameObject sensor = Find<TouchMidScene>().gameObject;
        foreach (GameObject marker in piece.GetComponent<GetCommponent>().defaultGameObject)
        {
            sensor.SendMessage("OnTriggerEnter2D", marker.GetComponent<EdgeCollider2D>());
        }
    }

    /// <summary>Active objects in the scene whose name starts so.</summary>
    public static int Count(string name)
    {
        return System.Array.FindAll(Host.SceneObjects(), go => go.name.StartsWith(name) && go.activeInHierarchy).Length;
    }

    public static void Click(Component widget)
    {
        UIEventListener.Get(widget.gameObject).onClick(widget.gameObject);
    }
}

public class RunEndTests : System.IDisposable
{
    public void Dispose()
    {
        RunEnd.RestoreTasks();
    }

    [Fact]
    public void AFinishedRunIsSentAndItsCornScoreAndCountersReachTheServer()
    {
        RunEnd.Ready();
        Server.Player player = Stand.Server.GetPlayer(World.Device);
        int corn;
        int task = (int)TaskConfig.TaskId.ONCE_FLY_DISTANCE;
        // The one-run distance task is open on both sides (it counts only while open).
        TaskConfig.GetInstance().currentTaskList.Find(t => t.taskId == task).state = 0;
        lock (Stand.Server.Sync)
        {
            corn = player.corn;
            PlayerTaskVO open = player.tasks.Find(t => t.taskId == task);
            open.state = 0;
            open.curNum = 0;
            player.distanceMax = 0;
        }
        RunEnd.Stage();
        Host.RunFrames(5);
        // No score or corn bonus from the car's grade or a pet (the menu sets those of the equipped ones).
        SkillConfig.GetInstance().ResetCarProperty();
        SkillConfig.GetInstance().ResetPetProperty();
        UserInfos.GetInstance().currentScore = 2550;
        // Driving fills the bonus-level bar; the run ends at the map's deadly obstacle.
        RunEnd.Drive<TouchDeathObstacle>();
        Assert.True(RunEnd.Find<AwardTimeLine>().GetComponent<GetCommponent>().GetDefaultGB<UISlider>(0).value > 0);
        FinishGameView view = RunEnd.End();

        Assert.True(view.tempDistance > 0);
        Assert.Equal(25, view.tempCorn);
        Assert.Equal(view.tempDistance * 10 + 2550, view.tempScore);
        lock (Stand.Server.Sync)
        {
            Assert.Equal(corn + 25, player.corn);
            Assert.Equal(view.tempScore, player.lastScore);
            Assert.Equal(view.tempDistance, player.tasks.Find(t => t.taskId == task).curNum);
            Assert.Equal(view.tempDistance, player.distanceMax);
        }
        Assert.Equal(corn + 25, UserInfos.GetInstance().cornNum);
        Assert.True(UserInfos.GetInstance().highScore >= view.tempScore);

        UIEventListener.Get(view.backBtn.gameObject).onClick(view.backBtn.gameObject);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 30));
    }

    [Fact]
    public void AResultTheServerRefusesStillLetsThePlayerLeaveTheResultScreen()
    {
        RunEnd.Ready();
        FinishGameView view;
        // The server takes no request while the test holds it, so the refusal is the first answer.
        lock (Stand.Server.Sync)
        {
            Application.LoadLevel("GameOver");
            Host.RunFrames(2);
            view = RunEnd.Find<FinishGameView>();
            Assert.False(view.backBtn.gameObject.activeSelf);
            Assert.True(Stand.Server.Push(World.Device, new FinishGameResponse(), 1));
            Assert.True(Host.RunUntil(() => view.backBtn.gameObject.activeSelf, 50));
        }
        RunEnd.Click(view.backBtn);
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
        // The shield left on the server reaches the menu's cache too, though the cache never held it.
        PlayerPropVO shield = UserInfos.GetInstance().tempPlayerPropVO.Find(p => p.propId == 40006);
        Assert.Equal(1, shield.count);
        UserInfos.GetInstance().tempPlayerPropVO.Remove(shield);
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

    [Fact]
    public void ACrashOffersARevivePaidWithDiamondsAndTheCarDrivesOn()
    {
        Server.Player player = RunEnd.Crash(40, 40);
        BuyLifeRestartView window = null;
        Assert.True(Host.RunUntil(() => (window = RunEnd.Find<BuyLifeRestartView>()) != null, 300));
        Assert.True(GameController.instance.isDead);
        Host.Frame();
        RunEnd.Click(window.Yes);
        Assert.True(Host.RunUntil(() => RunEnd.Find<BuyLifeRestartView>() == null && !GameController.instance.isDead, 300));
        lock (Stand.Server.Sync) Assert.Equal(10, player.diamonds);
        Assert.Equal(10, UserInfos.GetInstance().diamondNum);
        Assert.Equal(1, UserInfos.GetInstance().buyLifeCount);
        Assert.False(TempValue.GetInstance().gameOver);
        Assert.Equal("TestGame", Application.loadedLevelName);
    }

    [Fact]
    public void WithoutDiamondsTheCrashOffersTheShopAndDecliningEndsTheRun()
    {
        RunEnd.Crash(20, 20);
        DiamondIsNotEnoughToBuyLife window = null;
        Assert.True(Host.RunUntil(() => (window = RunEnd.Find<DiamondIsNotEnoughToBuyLife>()) != null, 300));
        Assert.Null(RunEnd.Find<BuyLifeRestartView>());
        Host.Frame();
        RunEnd.Click(window.No);
        Assert.True(RunEnd.Over(30));
    }

    [Fact]
    public void TheServerRefusesAReviveThePlayerCannotPayAndTheRunEnds()
    {
        Server.Player player = RunEnd.Crash(20, 40);
        BuyLifeRestartView window = null;
        Assert.True(Host.RunUntil(() => (window = RunEnd.Find<BuyLifeRestartView>()) != null, 300));
        Host.Frame();
        RunEnd.Click(window.Yes);
        Assert.True(RunEnd.Over(100));
        lock (Stand.Server.Sync) Assert.Equal(20, player.diamonds);
    }

    [Fact]
    public void PausingStopsTheRunAndResumingCountsDownAndPlaysOn()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        Host.RunFrames(5);
        RunEnd.Click(RunEnd.Find<GamePause>().pause);
        GamePausePop window = RunEnd.Find<GamePausePop>();
        Assert.True(TempValue.GetInstance().isGamePause);
        Assert.True(UserInfos.GetInstance().isPause);
        Host.Frame();
        Physics.RaycastAnswer = ray => window.resume.GetComponent<BoxCollider>();
        RunEnd.Click(window.resume);
        Physics.RaycastAnswer = null;
        Host.Frame();
        Assert.Null(RunEnd.Find<GamePausePop>());
        Assert.True(TempValue.GetInstance().isGamePause);
        Assert.True(Host.RunUntil(() => !TempValue.GetInstance().isGamePause, 150));
        Assert.False(UserInfos.GetInstance().isPause);
    }

    [Fact]
    public void ANewPlayersFirstRunShowsTheGuideAndTheTipsOfWhatComesAhead()
    {
        RunEnd.Ready();
        UserInfos.GetInstance().isNewPlayer = true;
        GameGuideManage.GetInstance().guide_SmalllEnemyGround = 0;
        RunEnd.Stage();
        Host.RunFrames(2);
        GuideInGameScene guide = RunEnd.Find<GuideInGameScene>();
        RunEnd.Click(guide.nextBtn);
        RunEnd.Click(guide.nextBtn);
        Assert.False(guide.nextBtn.gameObject.activeSelf);
        RunEnd.Click(guide.closeBtn);
        Assert.False(UserInfos.GetInstance().isNewPlayer);
        Assert.True(Host.RunUntil(() => !TempValue.GetInstance().isGamePause && RunEnd.Find<GuideInGameScene>() == null, 150));

        // The guide's trigger ahead of the car meets the enemy the map lays as the car drives on.
        GameObject enemy = RunEnd.Drive<CommonEnemy>();
        GameGuide ahead = RunEnd.Find<GameGuide>();
        Assert.True(ahead.transform.position.x >= enemy.transform.position.x);
        ahead.SendMessage("OnTriggerEnter2D", enemy.GetComponent<BoxCollider2D>());
        Assert.Equal("可以踩我，但不能撞我", enemy.GetComponentInChildren<GameTips>().tipDes.text);
    }

    [Fact]
    public void PressingAnEnemyFromAboveScoresItsDropsBouncesTheCarAndPoolsTheEnemy()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        Host.RunFrames(5);
        GameObject enemy = RunEnd.Drive<CommonEnemy>();
        int score = UserInfos.GetInstance().currentScore;
        int corns = RunEnd.Count("CommonCorn");
        ChessCollider chess = RunEnd.Find<ChessCollider>();
        chess.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<BoxCollider2D>());
        // enemy.xml 70001 drops 10 points and 3 common corns.
        int points = (int)(10 * (1 + SkillConfig.GetInstance().currentPetHitMonster));
        Assert.Equal(score + points, UserInfos.GetInstance().currentScore);
        Assert.Contains(Object.FindObjectsOfType<HeadScore>(), h => h.gameObject.activeInHierarchy
            && h.GetComponent<GetCommponent>().defaultGameObject[0].GetComponent<UILabel>().text == "+ " + points);
        Assert.Equal(corns + 3, RunEnd.Count("CommonCorn"));
        Assert.False(enemy.activeInHierarchy);
        Assert.Equal(22f, chess.transform.parent.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void AShieldTakesAHitInsteadOfTheCarAndAnObstacleStillPaysItsAward()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        Host.RunFrames(5);
        GameBuff.GetInstance().superProtect = true;
        GameObject enemy = RunEnd.Hit(RunEnd.Drive<CommonEnemy>());
        Assert.False(GameBuff.GetInstance().superProtect);
        Assert.False(enemy.activeInHierarchy);
        GameBuff.GetInstance().superInGame = true;
        GameObject obstacle = RunEnd.Drive<TouchDeathObstacle>();
        int corns = RunEnd.Count("CommonCorn");
        RunEnd.Hit(obstacle);
        GameBuff.GetInstance().superInGame = false;
        // obstacle.xml 60003 drops 2 common corns.
        Assert.Equal(corns + 2, RunEnd.Count("CommonCorn"));
        Assert.False(obstacle.activeInHierarchy);
        Host.RunFrames(40);
        Assert.False(GameController.instance.isDead);
        Assert.False(TempValue.GetInstance().gameOver);
    }

    [Fact]
    public void HittingAPigletCallsThePigBossWhoseFireEndsTheRun()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        GameObject boss = GameObject.FindGameObjectWithTag("PigBoss");
        Host.RunFrames(5);
        UserInfos.GetInstance().buyLifeCount = UserInfos.GetInstance().buyLifeMaxCount;
        int score = UserInfos.GetInstance().currentScore;
        RunEnd.Hit(RunEnd.Drive<CallBossObstacle>());
        Assert.Equal(score + 50, UserInfos.GetInstance().currentScore);
        Assert.True(Host.RunUntil(() => GameBoss.GetInstant().isShowBoss, 150));
        Host.Frame();
        Assert.True(boss.transform.position.x > RunEnd.Find<CarControlor>().transform.position.x);
        boss.SendMessage("OnCollisionEnter2D", new Collision2D(RunEnd.Find<Road>().gameObject));
        Fire fire = null;
        Assert.True(Host.RunUntil(() => (fire = RunEnd.Find<Fire>()) != null && fire.isMove, 200));
        fire.SendMessage("OnTriggerEnter2D", RunEnd.Find<BodyCollider>().GetComponent<BoxCollider2D>());
        Assert.Equal(BossStatus.Exit, GameBoss.GetInstant().bossStatus);
        Assert.True(RunEnd.Over(200));
        UserInfos.GetInstance().buyLifeCount = 0;
    }

    [Fact]
    public void AFullSparkBarOpensTheBonusLevelWhoseEndSwitchesTheScene()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        Host.RunFrames(5);
        GameObject enemy = RunEnd.Drive<CommonEnemy>();
        int theme = GameController.instance.landAndBgType;
        AwardTimeLine bar = RunEnd.Find<AwardTimeLine>();
        for (int i = 0; i < 1600; i++) bar.AddDistanceToAwardLevel();
        Host.Frame();
        Assert.True(CarConfig.GetInstance().awardLevel);
        Assert.NotNull(RunEnd.Find<AwardEnterAnim>());
        Assert.True(Host.RunUntil(() => RunEnd.Find<AwardEnterAnim>() == null, 40));
        Assert.False(UserInfos.GetInstance().canNotJumpWhenAwardLevel);

        RunEnd.Hit(enemy);
        Host.RunFrames(10);
        Assert.False(GameController.instance.isDead);

        Collider2D trigger = GameObject.FindGameObjectWithTag("AwardLevelTrigger").GetComponent<BoxCollider2D>();
        RunEnd.Find<AwardLevelStart>().gameObject.SendMessage("OnTriggerEnter2D", trigger);
        Assert.True(CarConfig.GetInstance().isStopLoadLand);
        RunEnd.Find<AwardLevelEnd>().gameObject.SendMessage("OnTriggerEnter2D", trigger);
        Assert.False(CarConfig.GetInstance().awardLevel);
        Assert.True(CarConfig.GetInstance().exitAwardLevel);
        Assert.NotNull(RunEnd.Find<AwardExitAnim>());
        Assert.False(CarConfig.GetInstance().isStopLoadLand);
        Assert.NotEqual(theme, GameController.instance.landAndBgType);
    }

    [Fact]
    public void PassingAMidSceneStopsAndResumesTheBackgroundAndTheChargeButtonAndRemovesTheLastBoss()
    {
        RunEnd.Ready();
        RunEnd.Stage();
        GameObject boss = RunEnd.Part("SunBoss", null, 2, "SunBoss", typeof(SunBoss));
        Host.RunFrames(5);
        TempValue.GetInstance().LastLandType = 0;
        CarConfig.GetInstance().isMidScene = true;
        GameObject start = RunEnd.MidScenePiece(typeof(MidStart), "MidStartPosition", "StartAcc", "MidPosition", "MidCarLight", "StopIncreaseAcc", "MidStopBoss", "ResetCarFly");
        RunEnd.Pass(start);
        Assert.False(TempValue.GetInstance().isPlayBackgroundAnim);
        Assert.False(RunEnd.Find<BtcAcc>().enabled);

        GameObject end = RunEnd.MidScenePiece(typeof(MidEnd), "MidChangeBg", "EndAcc", "MidEndPosition", "CarDeadFly");
        RunEnd.Pass(end);
        Assert.True(TempValue.GetInstance().isPlayBackgroundAnim);
        Assert.True(RunEnd.Find<BtcAcc>().enabled);
        Assert.False(CarConfig.GetInstance().isMidScene);
        Assert.True(TempValue.GetInstance().isChangeBg);
        Assert.All(end.GetComponent<GetCommponent>().defaultGameObject, marker => Assert.False(marker.GetComponent<EdgeCollider2D>().enabled));
        Host.Frame();
        Assert.True(boss == null);
        Assert.False(TempValue.GetInstance().isChangeBg);

        // The ground pig of land type 2 goes the same way.
        GameObject pig = RunEnd.Part("GroundPig", null, 0, "GroundPig");
        TempValue.GetInstance().LastLandType = 2;
        RunEnd.Pass(RunEnd.MidScenePiece(typeof(MidEnd), "MidChangeBg", "EndAcc", "MidEndPosition", "CarDeadFly"));
        Host.Frame();
        Assert.True(pig == null);
    }

    [Fact]
    public void ALuckyEggDrawnByItsWeightsIsShownAndFliesToTheCoinCounterWhenClosed()
    {
        RunEnd.Ready();
        new GameObject("Goo").tag = "MainGoo";
        LuckyEggAnim popup = Blank.View("LuckyEggAnim", 5, typeof(LuckyEggAnim)).GetComponent<LuckyEggAnim>();
        Host.Frame();
        Assert.True(ApplicationFacade.GetInstance().HasMediator(LuckyEggAnimMediator.NAME));
        LuckyEgg egg = LuckyEggRandomWeight.GetInstance().GetRandomValue();
        Assert.InRange(egg.type, 1, 17);
        popup.SetLuckyIcon(egg);
        Assert.Contains(popup.luckyIcon.spriteName, new[] { "DoubleScore", "ShowCorn", "ShowCarFly", "ShowDeadFly" });
        Assert.False(string.IsNullOrEmpty(popup.luckyLabel.text));
        bool shown = false;
        popup.showFlag = () => shown = true;
        RunEnd.Click(popup.close);
        Assert.True(Host.RunUntil(() => shown, 30));
        Host.Frame();
        Assert.False(ApplicationFacade.GetInstance().HasMediator(LuckyEggAnimMediator.NAME));
    }
}
