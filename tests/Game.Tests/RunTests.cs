/*
 * Integration tests that play the run scene frame by frame on a host harness and check the shared
 * config singletons and scene objects afterwards. Most tests follow the same order: RunMenu
 * reaches the main menu, RunEquip sets the driver, car and per-run state, TestGame is loaded, and
 * RunStarted waits for the run and installs the ground-ray answer (RunEnter bundles these steps).
 * Tests then act by clicking, by sending trigger messages to car parts, or by moving the car. The
 * static grounded flag is state shared between a test and the ray answer, and Dispose resets what
 * a test may leave in the singletons.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The run (TestGame): start, track, drive and jump, pickups, props and buffs, skills, pet. The
/// physics engine's part is played here: collisions are the trigger messages sent where two objects
/// meet, the wheels' ground rays are answered through Physics2D.RaycastAnswer, and the car is moved
/// where a test needs distance.
/// </summary>
public class RunTests : IDisposable
{
    /// <summary>
    /// Read by the ray answer that RunStarted installs: while true, downward rays against the Land
    /// layer hit land. Tests set it to false after a first jump so the car counts as airborne, and
    /// each RunStarted sets it back to true.
    /// </summary>
    static bool grounded;

    /// <summary>No run scene, ray answer, owned buff or pet outlives a test.</summary>
    public void Dispose()
    {
        // Undoes the owned start-fly buff that one test adds and the pet that another selects,
        // because UserInfos is a singleton that the next test reuses.
        UserInfos.GetInstance().buffDictId.Remove(40004);
        UserInfos.GetInstance().PlayPetNowId = 0;
        Physics2D.RaycastAnswer = null;
        // RunStarted treats a time scale of 1 as the sign that the run began, so a scale left at
        // another value must not carry into the next test.
        Time.timeScale = 1;
        Host.LoadScene("AfterRun");
    }

    /// <summary>
    /// The main menu as the player reaches it: LoginStart's button and the GetMainView answer, then
    /// the menu's Start (it equips the owned driver, car and buffs and sends its own requests).
    /// </summary>
    static void RunMenu()
    {
        World.Ready();
        Application.LoadLevel("LoginStart");
        // Two frames let LoginStart's objects exist before the search for GetMainView.
        Host.RunFrames(2);
        GetMainView menu = UnityEngine.Object.FindObjectsOfType<GetMainView>().First();
        // The button's onClick delegate is called directly, with the button as its argument, as
        // the UI would call it.
        UIEventListener.Get(menu.mainViewBtn.gameObject).onClick(menu.mainViewBtn.gameObject);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300), "no main menu");
        // The start-game mediator being registered marks that the menu's Start has run, and the
        // extra frames after it let its requests go out.
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(MainStartGameMediator.NAME), 5), "the menu did not start");
        Host.RunFrames(5);
    }

    /// <summary>
    /// What the menu leaves for a run: the equipped driver and car with their properties as the
    /// menu sets them (MainStartGameControl.ShowPlayerProp), no buff or pet (a test adds those it
    /// needs), the last run's state cleared as the game-over and menu screens clear it
    /// (FinishGameMediator.CleanGameData, MainStartGameControl.CleanSkillStatus), and the maps per
    /// road difficulty as the config parse counts them (ParseXMLManager.StartParseXML; a kick-off's
    /// UserInfos.ClearAll drops them with the player's data).
    /// </summary>
    static void RunEquip(int driver, int car)
    {
        UserInfos.GetInstance().buffDictId.Clear();
        UserInfos.GetInstance().PlayPetNowId = 0;
        UserInfos.GetInstance().driverNowPropId = driver;
        UserInfos.GetInstance().UpdateRoleProperty(driver);
        // The driver's prop value becomes the fly time, and further down the car's prop value
        // becomes the pause reduction, as the menu sets them.
        CarConfig.GetInstance().playerProp_flyTime = NewPropParseXML.GetPropById(driver).value;
        UserInfos.GetInstance().carNowPropId = car;
        UserInfos.GetInstance().UpdateCarProperty(car);
        CarConfig.GetInstance().reduceCarProp_pauseTime = NewPropParseXML.GetPropById(car).value;
        // Each road difficulty from 1 to 5 gets two maps, so the road has maps to choose from at
        // every difficulty.
        for (int difficulty = 1; difficulty <= 5; difficulty++)
        {
            UserInfos.GetInstance().roadType_Count[difficulty] = 2;
        }
        CarConfig.GetInstance().driverIcon = NewPropParseXML.GetPropById(driver).icon;
        CarConfig.GetInstance().carIcon = NewPropParseXML.GetPropById(car).icon;
        // These calls clear buffs, used-prop counts, temporary values, one-run user data and
        // skills, so nothing from an earlier run in the same process affects the counts a test
        // asserts.
        GameBuff.GetInstance().CleanBuffStatus();
        CarConfig.GetInstance().CleanUsedPropTimes();
        TempValue.GetInstance().SetDefaultValue();
        TempValue.GetInstance().gameOver = false;
        UserInfos.GetInstance().CleadOnceUserInfo();
        SkillConfig.GetInstance().carSkill_FlyCarTimes = 0;
        SkillConfig.GetInstance().Clean();
    }

    /// <summary>The run entered from the menu (a new player's in-run guide closed, its countdown played).</summary>
    static CarControlor RunEnter(int driver = 10001, int car = 20002)
    {
        RunMenu();
        RunEquip(driver, car);
        // The task counts are cleared so that a test can assert a count of exactly 1 after a
        // single pickup.
        TaskConfig.GetInstance().CleanTaskDict();
        Application.LoadLevel("TestGame");
        return RunStarted();
    }

    static CarControlor RunStarted()
    {
        // The in-run guide may be absent (FirstOrDefault), so it is closed only when it is found.
        Host.RunFrames(2);
        GuideInGameScene guide = UnityEngine.Object.FindObjectsOfType<GuideInGameScene>().FirstOrDefault();
        if (guide != null)
        {
            UIEventListener.Get(guide.closeBtn.gameObject).onClick(guide.closeBtn.gameObject);
        }
        // The countdown holds the time scale at another value, so waiting up to 200 frames for it
        // to return to 1 means the run has started.
        Assert.True(Host.RunUntil(() => Time.timeScale == 1, 200), "the run did not start");
        Host.RunFrames(2);
        grounded = true;
        // The harness calls this for each ray. It returns a default RaycastHit2D with no collider,
        // which counts as a miss, unless all three conditions below hold.
        Physics2D.RaycastAnswer = (origin, direction, distance, mask) =>
        {
            // The land under the wheels while the car is on the ground (the Land layer only).
            RaycastHit2D hit = new RaycastHit2D();
            // The mask must contain the Land layer's bit: if Land were layer 8, the mask would
            // need bit 256. Rays that point up or sideways, or that are cast while the car is
            // airborne, miss.
            if (grounded && direction.y < 0 && (mask & (1 << LayerMask.NameToLayer("Land"))) != 0)
            {
                // The first land parent's collider stands in for the ground, and the hit point is
                // set to the ray's origin so the wheel meets the ground where it stands.
                hit.collider = GameObject.FindGameObjectWithTag("NewLand").GetComponent<GetCommponent>().defaultGameObject[0].GetComponent<Collider2D>();
                hit.point = origin;
            }
            return hit;
        };
        return CarControlor.instance;
    }

    static GameObject RunPart(CarControlor car, int index)
    {
        // An index into the car's GetCommponent list. The tests use 22 as the part that collects
        // pickups and 21 as the magnet.
        return car.GetComponent<GetCommponent>().defaultGameObject[index];
    }

    /// <summary>A pickup or prop from its prefab, placed at the car as the road would place it.</summary>
    static GameObject RunSpawn(string prefab, CarControlor car)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
        // It is placed at the car's position so that it overlaps the car, as when the road lays it
        // in the car's path.
        go.transform.position = car.transform.position;
        return go;
    }

    static void RunClick()
    {
        // Mouse button 0 is held for one frame only, so the car's input reads a single click.
        Host.MouseButtonsDown.Add(0);
        Host.Frame();
    }

    [Fact]
    public void TheStartButtonGoesThroughLoadingAndTheGameRequestIntoTheRun()
    {
        RunMenu();
        RunEquip(10001, 20001);
        CarConfig.GetInstance().carDeathTimes = 0; // fewer than three deaths: no upgrade suggestion before the run
        GameObject view = UnityEngine.Object.FindObjectsOfType<GameView>().Single().gameObject; // the menu's start button
        UIEventListener.Get(view).onClick(view);

        // This waits up to 700 frames, because the path goes through the Loading scene and the
        // game request.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TestGame", 700), "the run was not entered");
        // The last three scenes entered must be Main, Loading and TestGame, in that order.
        Assert.Equal(new[] { "Main", "Loading", "TestGame" }, Scenes.Entered.Skip(Scenes.Entered.Count - 3).ToArray());
        CarControlor car = RunStarted();
        Assert.Equal("Player", car.tag);
        Assert.Same(car.gameObject, GameObject.FindGameObjectWithTag("Player"));
        Assert.NotNull(GameController.instance);
        // Ahead, the maps lay an enemy to press, a deadly obstacle and the piglet that calls the pig boss.
        Assert.Equal("DeathEnemy", RunEnd.Drive<CommonEnemy>().tag);
        Assert.Equal("DeathObstacle", RunEnd.Drive<TouchDeathObstacle>().tag);
        Assert.Equal("CallBoss", RunEnd.Drive<CallBossObstacle>().tag);
    }

    [Fact]
    public void AGameAnswerWithStatus5ReconnectsInsteadOfEnteringTheRun()
    {
        RunMenu();
        Stand.Connect(); // a new connection that has not logged in: the server answers the game request with status 5
        // Probes record the notifications sent while they listen. Both are stopped before their
        // results are checked.
        Probe answers = Probe.Listen(GameNotification.Game);
        Probe reconnect = Probe.Listen(LoginNotification.UserReconnect);
        Application.LoadLevel("Loading");

        Assert.True(Host.RunUntil(() => reconnect.Got.Count > 0, 300), "no reconnect");
        answers.Stop();
        reconnect.Stop();
        Assert.Empty(answers.Got); // the socket hands a status 5 to the reconnect, not to the game proxy
        // The extra 500 frames show that the scene stays on Loading and never moves on to the run.
        Host.RunFrames(500);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.False(UnityEngine.Object.FindObjectsOfType<Loading>().First().goNextScene);
    }

    [Fact]
    public void TheRoadLaysTheStartPiecesThenThePiecesAndItemsEachMapListsAndTheNextMapWhenTheCarNears()
    {
        RunMenu();
        RunEquip(10001, 20002);
        UserInfos.GetInstance().isNewPlayer = true; // a first run is always on the dusk land (theme 1)
        Application.LoadLevel("TestGame");
        CarControlor car = RunStarted();
        GameObject[] parents = GameObject.FindGameObjectWithTag("NewLand").GetComponent<GetCommponent>().defaultGameObject;
        Transform land = parents[0].transform;
        // Finds a child of parent named name + "(Clone)" within 0.01 of the given local x and y,
        // or returns null if there is none.
        Func<Transform, string, float, float, Transform> at = (parent, name, x, y) => Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
            .FirstOrDefault(t => t.name == name + "(Clone)" && Mathf.Abs(t.localPosition.x - x) < 0.01f && Mathf.Abs(t.localPosition.y - y) < 0.01f);
        // Ten start pieces are spaced 3 apart from -11.52, so i = 9 is at 15.48, all of them at y
        // -2.01.
        for (int i = 0; i < 10; i++)
        {
            Assert.True(at(land, "Dusk_land_Mid_1", -11.52f + 3 * i, -2.01f) != null, "start piece " + i);
        }

        // Each map's pieces from the last piece of the one before (the first from 0); the third
        // once the car is within 14 of the second's last piece.
        float offset = 0;
        foreach (string map in new[] { "1_1_1", "1_1_2", "1_2_1" })
        {
            if (map == "1_2_1")
            {
                // At this point offset is 1_1_2's last piece, so the car is placed 13 before it,
                // within the distance of 14 that lays the next map. Three frames let the road
                // react.
                car.transform.position = new Vector3(offset - 13, 1, car.transform.position.z);
                Host.RunFrames(3);
            }
            float last = offset;
            foreach (RandomLand piece in LandConfigParseXML.GetLandList(map))
            {
                // Map coordinates are in hundredths: x 1200 with offset 30 gives 42.
                last = piece.x / 100f + offset;
                // y is flipped and raised by 3.2, and pieces named "b" are raised another 0.8: y
                // 500 gives -1.8, or -1.0 for "b".
                Assert.True(at(land, piece.resource, last, -piece.y / 100f + 3.2f + (piece.resource == "b" ? 0.8f : 0)) != null, map + " " + piece.resource + " at " + last);
            }
            // The next map starts from this map's last piece.
            offset = last;
        }

        // 1_1_2's items: a corn, a random prop (RandomEventInGame) and a named one, after 1_1_1's last piece.
        float start = LandConfigParseXML.GetLandList("1_1_1").Last().x / 100f;
        foreach (RandomlandElement item in LandConfigParseXML.GetLandElement("1_1_2"))
        {
            float x = item.x / 100f + start, y = -item.y / 100f + 3.2f;
            // Type 2 is a corn laid 0.73 higher in parent 3. Every other type is a prop laid 0.5
            // higher in parent 2.
            if (item.type == 2)
            {
                Assert.True(at(parents[3].transform, "CommonCorn", x, y + 0.73f) != null, "corn at " + x);
                continue;
            }
            Transform prop = at(parents[2].transform, "ExtraProp", x, y + 0.5f);
            Assert.True(prop != null, "prop at " + x);
            Assert.Equal(LayerMask.NameToLayer("Prop"), prop.gameObject.layer);
            int id = prop.GetComponent<AwardPropInGame>().GetPropId();
            // A type 5 item always gives prop 40012. Other types give a random id from 40010 to
            // 40014.
            if (item.type == 5) Assert.Equal(40012, id);
            else Assert.InRange(id, 40010, 40014);
        }
    }

    [Fact]
    public void TheCarFliesOnItsStartSkillThenDrivesAtTheConfiguredSpeedAndSpeedsUpEvery500Metres()
    {
        CarControlor car = RunEnter(10001, 20001);
        Assert.True(Host.RunUntil(() => car.isFly, 60), "Car1's start-game flight did not start");
        Host.Frame();
        // During the flight the horizontal velocity equals the configured fly velocity.
        Assert.Equal(UserInfos.GetInstance().flyCarVelocity, car.myRigid2D.velocity.x);
        Assert.True(Host.RunUntil(() => !car.isFly, 200), "the flight did not end");

        // The cruising speed expected here is initCarSpeed times 0.382: an initCarSpeed of 10
        // gives 3.82, compared to three decimal places.
        float speed = ClientConstantConfigParseXML.GetValueById("initCarSpeed") * 0.382f;
        Host.RunFrames(10);
        Assert.Equal(speed, car.myRigid2D.velocity.x, 3);
        // The car is moved to addSpeedDistance / 2.618 + 1: a distance of 500 gives about 191.99,
        // just past the point where the speed-up applies.
        car.transform.position = new Vector3(ClientConstantConfigParseXML.GetValueById("addSpeedDistance") / 2.618f + 1, 1, car.transform.position.z);
        Host.RunFrames(10);
        // After the step the speed is the first speed plus sameSceneAddSpeed times 0.382.
        Assert.Equal(speed + ClientConstantConfigParseXML.GetValueById("sameSceneAddSpeed") * 0.382f, car.myRigid2D.velocity.x, 3);
    }

    [Fact]
    public void AClickJumpsAndASecondClickInTheAirJumpsAgainButNotAThird()
    {
        CarControlor car = RunEnter();
        Host.RunFrames(2);
        // Achievement 13's count before the jumps, or 0 if it is not yet in the dictionary.
        int achieved = AchievementConfig.GetInstance().GetDict().ContainsKey(13) ? AchievementConfig.GetInstance().GetDict()[13] : 0;

        RunClick();
        Assert.Equal(1, CarConfig.GetInstance().jumpTimes);
        Assert.Equal(CarConfig.GetInstance().jumpVelocity, car.myRigid2D.velocity.y);
        grounded = false; // the car has left the ground
        Host.Frame();
        // The second jump is made in the air and is the one that raises achievement 13 by one.
        RunClick();
        Assert.Equal(2, CarConfig.GetInstance().jumpTimes);
        Assert.Equal(achieved + 1, AchievementConfig.GetInstance().GetDict()[13]);
        // A third click in the air is ignored, so jumpTimes stays at 2.
        RunClick();
        Assert.Equal(2, CarConfig.GetInstance().jumpTimes);

        grounded = true; // landed: the next click is a first jump again
        Host.Frame();
        RunClick();
        // jumpTimes counts every jump made in the run, so the first jump after landing makes 3.
        Assert.Equal(3, CarConfig.GetInstance().jumpTimes);
    }

    [Fact]
    public void ADriverWithTheThirdJumpSkillJumpsAThirdTimeInTheAir()
    {
        // Driver 10006 turns on the third-jump skill.
        CarControlor car = RunEnter(10006);
        Assert.True(SkillConfig.GetInstance().thirdJump);
        Host.RunFrames(2);
        RunClick();
        grounded = false;
        Host.Frame();
        RunClick();
        RunClick();
        Assert.Equal(3, CarConfig.GetInstance().jumpTimes);
        // A fourth click in the air is refused even with the skill.
        RunClick();
        Assert.Equal(3, CarConfig.GetInstance().jumpTimes);
    }

    [Fact]
    public void AWatermelonAndACornHeapEachAdvanceTheirOwnTasksAndAchievements()
    {
        CarControlor car = RunEnter();
        // Each tuple holds a prefab and the single-run task, the daily task and the achievement it
        // should advance.
        foreach (var (prefab, single, today, achievement) in new[]
        {
            ("Prefab/Cellect/Watermelon", TaskId.singleWatermelon, TaskId.todayWatermelon, AchievementId.watermelon),
            ("Prefab/Cellect/CornHeap", TaskId.singleCornHeaps, TaskId.todayCornHeaps, AchievementId.cornHeap),
        })
        {
            GameObject goods = RunSpawn(prefab, car);
            Host.Frame();
            int achieved = AchievementConfig.GetInstance().GetDict().ContainsKey((int)achievement) ? AchievementConfig.GetInstance().GetDict()[(int)achievement] : 0;
            // The collision is delivered to the car's collecting part as a trigger message with
            // the pickup's collider.
            RunPart(car, 22).SendMessage("OnTriggerEnter2D", goods.GetComponent<Collider2D>());
            // The single-run and daily counts are each exactly 1, because RunEnter cleared the
            // task dictionary.
            Assert.Equal(1, TaskConfig.GetInstance().GetTaskDict()[(int)single]);
            Assert.Equal(1, TaskConfig.GetInstance().GetTaskDict()[(int)today]);
            Assert.Equal(achieved + 1, AchievementConfig.GetInstance().GetDict()[(int)achievement]);
        }
    }

    [Fact]
    public void EatingAnAppleAddsItsScoreTheTaskAndAchievementCountsAndChargesTheSkillButton()
    {
        CarControlor car = RunEnter();
        GameObject apple = RunSpawn("Prefab/Cellect/Apple", car);
        Host.Frame();
        BtcAcc button = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        int score = UserInfos.GetInstance().currentScore;
        int achieved = AchievementConfig.GetInstance().GetDict().ContainsKey((int)AchievementType.CollectApple) ? AchievementConfig.GetInstance().GetDict()[(int)AchievementType.CollectApple] : 0;

        RunPart(car, 22).SendMessage("OnTriggerEnter2D", apple.GetComponent<Collider2D>());
        Host.Frame();
        // The score grows by the score that collectable 30003 is configured to give.
        Assert.Equal(score + CellectParseXML.GetCellectEntityById(30003).cellectScore, UserInfos.GetInstance().currentScore);
        Assert.Equal(1, TaskConfig.GetInstance().GetTaskDict()[(int)QuestType.Apple]);
        Assert.Equal(1, TaskConfig.GetInstance().GetTaskDict()[(int)QuestType.Target1]);
        Assert.Equal(achieved + 1, AchievementConfig.GetInstance().GetDict()[(int)AchievementType.CollectApple]);
        // One apple charges the button by one step: a consumeCorn of 20 gives 0.05, compared to
        // five decimal places.
        Assert.Equal(1f / SkillConfig.GetInstance().consumeCorn, button.slider.value, 5);
        // A destroyed Unity object compares equal to null, so this checks that the apple was
        // removed.
        Assert.True(apple == null);

        GameObject star = RunSpawn("Prefab/Cellect/FlyStar", car);
        Host.Frame();
        RunPart(car, 22).SendMessage("OnTriggerEnter2D", star.GetComponent<Collider2D>());
        Transform ui = GameObject.FindGameObjectWithTag("GameUIRoot").transform;
        // The newest child of the UI root is the floating label, which shows "+ " and the star's
        // score.
        Assert.Equal("+ " + CellectParseXML.GetCellectEntityById(30007).cellectScore, ui.GetChild(ui.childCount - 1).GetComponent<HeadScore>().GetComponent<GetCommponent>().GetDefaultGB<UILabel>(0).text);
    }

    [Fact]
    public void AMagnetPropCollectsTheCornItTouchesUntilItsTimeRunsOut()
    {
        CarControlor car = RunEnter();
        GameObject magnet = RunPart(car, 21);
        GameObject prop = RunSpawn("Prefab/ExtraProp/ExtraProp", car);
        // The prop is set to the magnet before its first frame, so it does not take a random kind.
        prop.GetComponent<AwardPropInGame>().SetPropAttribute("magnet");
        Host.Frame();
        Assert.False(magnet.activeSelf);

        RunPart(car, 22).SendMessage("OnTriggerEnter2D", prop.GetComponent<Collider2D>());
        Host.Frame();
        Assert.True(magnet.activeSelf);
        // While the magnet is active, the car's own collector is switched off.
        Assert.False(car.cellectObject.enabled);
        Assert.True(prop == null);

        GameObject corn = RunSpawn("Prefab/Cellect/CommonCorn", car);
        // The corn is moved 3 units ahead, and only the magnet's trigger receives it.
        corn.transform.position += Vector3.right * 3;
        Host.Frame();
        int score = UserInfos.GetInstance().currentScore;
        magnet.SendMessage("OnTriggerEnter2D", corn.GetComponent<Collider2D>());
        Assert.Equal(score + CellectParseXML.GetCellectEntityById(30001).cellectScore, UserInfos.GetInstance().currentScore);
        // Ten frames give the collected corn time to be removed.
        Host.RunFrames(10);
        Assert.True(corn == null);

        float time = GameBuff.GetInstance().magnetTimeInGame;
        Assert.True(time > 0);
        // The frame budget is the magnet time times 30 plus 5: a time of 8 gives 245 frames.
        Assert.True(Host.RunUntil(() => !magnet.activeSelf, (int)(time * 30) + 5), "the magnet did not run out");
        Assert.True(car.cellectObject.enabled);
        Assert.False(GameBuff.GetInstance().magnetInGame);
    }

    [Fact]
    public void AFullChargeButtonReleasesTheDriversSkillAndEmptiesOverItsTime()
    {
        CarControlor car = RunEnter();
        BtcAcc button = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        // The equipped driver's manually released skill is 5002.
        Assert.Equal(5002, SkillConfig.GetInstance().manualReleaseSkillId);
        UIEventListener.Get(button.gameObject).onClick(button.gameObject);
        Assert.False(car.isFly); // not charged

        int corns = 0;
        // One corn is fed per frame until the button reports full, capped at 200 so the loop
        // cannot run forever.
        while (!CarConfig.GetInstance().isAccFull && corns < 200)
        {
            button.IncreseCornNumToReleaseSkill();
            corns++;
            Host.Frame();
        }
        // The number of corns needed equals consumeCorn, or one more.
        Assert.InRange(corns, SkillConfig.GetInstance().consumeCorn, SkillConfig.GetInstance().consumeCorn + 1);
        UIEventListener.Get(button.gameObject).onClick(button.gameObject);
        Assert.True(car.isFly);
        Host.RunFrames(30);
        // After 30 frames the charge is partly drained, neither full nor empty.
        Assert.InRange(button.slider.value, 0.01f, 0.99f);
        // The budget is the flight time times 30 plus 60 frames.
        Assert.True(Host.RunUntil(() => !car.isFly, (int)(SkillConfig.GetInstance().GetFlyCarTime() * 30) + 60), "the skill's flight did not end");
        Host.RunFrames(5);
        Assert.Equal(0f, button.slider.value);
    }

    [Fact]
    public void AnOwnedStartFlyBuffShowsItsIconAndItsButtonFliesTheCar()
    {
        RunMenu();
        RunEquip(10001, 20002);
        // Owning one start-fly buff, refreshed into GameBuff before the run scene loads, is what
        // makes its icon appear.
        UserInfos.GetInstance().buffDictId[40004] = 1;
        GameBuff.GetInstance().RefreshCurrentBuffCountAndStatus();
        TaskConfig.GetInstance().CleanTaskDict();
        Application.LoadLevel("TestGame");
        CarControlor car = RunStarted();
        Host.RunFrames(10);
        Transform buffs = GameObject.FindGameObjectWithTag("ShowBuff").GetComponent<ShowBuffRoot>().grid.transform;
        // Only the owned buff's icon is shown. DeathFly stays hidden.
        Assert.True(buffs.FindChild("StartGameFly").gameObject.activeSelf);
        Assert.False(buffs.FindChild("DeathFly").gameObject.activeSelf);

        ClickBtnToCarFly fly = UnityEngine.Object.FindObjectsOfType<ClickBtnToCarFly>().First();
        UIEventListener.Get(fly.carFlyIcon.gameObject).onClick(fly.carFlyIcon.gameObject);
        Host.RunFrames(2);
        Assert.True(car.isFly);
        // Using the buff counts once toward task 21.
        Assert.Equal(1, TaskConfig.GetInstance().GetTaskDict()[21]);
    }

    [Fact]
    public void TheSelectedPetFollowsTheCar()
    {
        RunMenu();
        RunEquip(10001, 20002);
        // Pet 80001 is selected before the scene loads, so the run creates it.
        UserInfos.GetInstance().PlayPetNowId = 80001;
        Application.LoadLevel("TestGame");
        CarControlor car = RunStarted();
        // Thirty frames let the pet settle into its place beside the car.
        Host.RunFrames(30);
        Pet pet = UnityEngine.Object.FindObjectsOfType<Pet>().Single();
        // The pet keeps 1.7 behind the car and 1.3 above it, compared to two decimal places.
        Assert.Equal(car.transform.position.x - 1.7f, pet.transform.position.x, 2);
        Assert.Equal(car.transform.position.y + 1.3f, pet.transform.position.y, 2);
    }
}
