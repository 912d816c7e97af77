/*
 * Exercises the main-menu features against the test server. Tests enter Main from LoginStart
 * through InMainMenu, change the server's player record under Stand.Server.Sync, push messages
 * with Stand.Server.Push or send facade commands, and wait on Probes, UI flags and UserInfos for
 * the result. The helpers nest: MainMenuNoneFinished wraps InMainMenu so finished items are reset
 * before entering and restored after leaving, and AsNewPlayer wraps a test so it runs as a fresh
 * account before the world's device comes back. Reward checks compare cornNum before and after a
 * claim with amounts read from the parsed config tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The main-menu jobs: entering the main menu, daily sign-in, tasks, achievements and gift bags, each
/// from its view through the program's mediators, commands and proxies to the server stand-in.
/// </summary>
public class MainMenuTests
{
    /// <summary>
    /// Shorthand for the UserInfos singleton, which the client fills from server answers and the
    /// tests read back.
    /// </summary>
    static UserInfos U { get { return UserInfos.GetInstance(); } }

    static T MainMenuOne<T>() where T : UnityEngine.Object
    {
        // Returns the first object found or null, so callers use it where one instance is
        // expected; which of several comes first is not fixed.
        T[] all = UnityEngine.Object.FindObjectsOfType<T>();
        return all.Length == 0 ? null : all[0];
    }

    static void MainMenuClick(Component c)
    {
        // Invokes the click delegate registered on the component's GameObject directly, in place
        // of a player's tap.
        UIEventListener.Get(c.gameObject).onClick(c.gameObject);
    }

    static Server.Player MainMenuPlayer()
    {
        // Looks the player up by the current device identifier, so inside AsNewPlayer it returns
        // the new account's record, not the world player's.
        return Stand.Server.GetPlayer(Host.DeviceUniqueIdentifier);
    }

    /// <summary>From LoginStart, the player's click on GetMainView's button, until Main has started.</summary>
    static MainStartGameControl EnterMainMenu()
    {
        // One frame runs after a load so LoginStart is in place, and another before GetMainView is
        // looked up.
        if (Application.loadedLevelName != "LoginStart")
        {
            Application.LoadLevel("LoginStart");
            Host.RunFrames(1);
        }
        Host.RunFrames(1);
        MainMenuClick(MainMenuOne<GetMainView>().mainViewBtn);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300), "Main was not reached");
        // Main may take several frames to load; two more frames after it let MainStartGameControl
        // start before it is returned.
        Host.RunFrames(2);
        return MainMenuOne<MainStartGameControl>();
    }

    /// <summary>Runs a test in the main menu and goes back to LoginStart, so no pop-up or view stays registered.</summary>
    static void InMainMenu(Action<MainStartGameControl> test)
    {
        try
        {
            test(EnterMainMenu());
        }
        finally
        {
            // Back at LoginStart, its sign-in request is answered before the next test starts.
            Probe answered = Probe.Listen(EquipmentsNotification.MainSignInView);
            Application.LoadLevel("LoginStart");
            Host.RunUntil(() => answered.Got.Count > 0, 100);
            answered.Stop();
        }
    }

    /// <summary>
    /// A fresh account through the Login scene (a new connection, as World.LoginAgain does it), whose
    /// player types the nickname given; the world's player logs in again afterwards.
    /// </summary>
    static void AsNewPlayer(string device, string nickName, Action test)
    {
        Host.DeviceUniqueIdentifier = device;
        try
        {
            // The old connection is closed, the kick-off flag cleared and the facade started again
            // before the socket is pointed at the test server's TCP port, so the new device logs
            // in over a new connection.
            NetworkSocket.GetInstance().Disconnect();
            KickOffManage.isKickOff = false;
            ApplicationFacade.GetInstance().StartUp();
            NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, Stand.Server.TcpPort);
            // signInMonth is zeroed so a non-zero value later proves this login's sign-in answer
            // arrived, not one left from the world player.
            U.signInMonth = 0;
            Application.LoadLevel("Login");
            bool typed = false;
            Assert.True(Host.RunUntil(() =>
            {
                LoginRandomNameView dialog = MainMenuOne<LoginRandomNameView>();
                // typed makes the name be entered and login clicked only once, on the first poll
                // that finds a dialog with a drawn name; later polls only wait for LoginStart and
                // the sign-in answer.
                if (!typed && dialog != null && !string.IsNullOrEmpty(dialog.playName.text))
                {
                    typed = true;
                    dialog.playName.text = nickName;
                    MainMenuClick(dialog.login);
                }
                return Application.loadedLevelName == "LoginStart" && U.signInMonth != 0;
            }, 3000), "the new player did not reach LoginStart");
            test();
        }
        finally
        {
            // Whatever the test did, the world's device is restored and the world marked spoiled,
            // since the connection now belongs to another account.
            Host.DeviceUniqueIdentifier = World.Device;
            World.Spoiled = true;
        }
    }

    /// <summary>
    /// Runs a test with the world player's finished, unclaimed tasks, achievements and gift bags (other
    /// areas' runs and upgrades finish some) put back to unfinished, so the menu's red points and prompts
    /// start off; they are finished again afterwards.
    /// </summary>
    static void MainMenuNoneFinished(Action test)
    {
        List<Action> restore = new List<Action>();
        // The lock keeps the server from using the player's lists while states are rewritten; each
        // reset item gets its own restore closure, and because foreach variables are fresh per
        // iteration, each closure restores the object it reset.
        lock (Stand.Server.Sync)
        {
            Server.Player p = MainMenuPlayer();
            foreach (PlayerTaskVO x in p.tasks.Where(x => x.state == 1)) { x.state = 0; restore.Add(() => x.state = 1); }
            foreach (AchievementVO x in p.achievements.Where(x => x.status == 1)) { x.status = 0; restore.Add(() => x.status = 1); }
            foreach (GiftTopUpVO x in p.topUpGifts.Where(x => x.state == 1)) { x.state = 0; restore.Add(() => x.state = 1); }
            foreach (GiftUpgradeVO x in p.upgradeGifts.Where(x => x.state == 1)) { x.state = 0; restore.Add(() => x.state = 1); }
            foreach (GiftGameVO x in p.gameGifts.Where(x => x.state == 1)) { x.state = 0; restore.Add(() => x.state = 1); }
        }
        try
        {
            test();
        }
        finally
        {
            // Restoring runs in finally and under the same lock, so state 1 comes back even when
            // the test fails.
            lock (Stand.Server.Sync) restore.ForEach(r => r());
        }
    }

    static SignInItemView SignInDay(SignInView view, int day)
    {
        // First throws if no cell has that day's itemId, failing the test at the lookup.
        return view.SignInGrid.GetComponentsInChildren<SignInItemView>().First(i => i.itemId == day);
    }

    [Fact]
    public void EnteringTheMainMenuFillsUserInfosFromTheServerAndLoadsMain()
    {
        World.Ready();
        // Exceptions recorded by earlier tests are cleared, so the emptiness check covers only the
        // entry into Main.
        Host.Exceptions.Clear();
        InMainMenu(menu =>
        {
            Server.Player p = MainMenuPlayer();
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Empty(Host.Exceptions);
            // Each client collection is compared by count with the server record it was filled
            // from; the four gift lists are compared as one sum.
            Assert.Equal(p.props.Count, U.tempPlayerPropVO.Count);
            Assert.Equal(p.skills[1], U.driverLevelSever);
            Assert.Equal(p.friends.Count, U.friendsList.Count);
            Assert.Equal(p.mails.Count, U.mailList.Count);
            Assert.Equal(p.achievements.Count, U.achievementList.Count);
            Assert.Equal(p.pets.Count, U.buyPlayerPetList.Count);
            Assert.Equal(p.topUpGifts.Count + p.upgradeGifts.Count + p.gameGifts.Count + p.greatGifts.Count,
                U.topUpGiftBagList.Count + U.upgradeGiftBagList.Count + U.gameGiftBagList.Count + U.greatGiftBagList.Count);
            Assert.Equal(p.tasks.Count, TaskConfig.GetInstance().currentTaskList.Count);
            Assert.Equal(p.nickName, menu.labelName.text);
            // The server prop with isEquiped equal to 1 must be the one the client holds as
            // equipped; First fails if none is.
            Assert.Equal(p.props.Values.First(x => x.isEquiped == 1).propId, U.driverNowPropId);
        });
    }

    [Fact]
    public void DailySignInAtLoginStartShowsTheRewardAndCountsIt()
    {
        World.Ready();
        AsNewPlayer("mainmenu-signin", "签到君", () =>
        {
            // The login makes the sign-in due; LoginStart asked 14_1 and opened the calendar.
            Assert.Equal(DateTime.DaysInMonth(Stand.Server.Clock().Year, Stand.Server.Clock().Month), U.signInDaysOfMonth);
            Assert.Equal(0, U.signInTodayState);
            // One frame lets the calendar build its grid before its cells are counted.
            Host.RunFrames(1);
            SignInView view = MainMenuOne<SignInView>();
            Assert.Equal(U.signInDaysOfMonth, view.SignInGrid.transform.childCount);
            int corn = U.cornNum;
            // The day-1 reward of signInMonth is read from the parsed table and must be MAIN_FOOD,
            // since its amount is expected to show up in cornNum.
            SignInRewardVO reward = SignInParseXML.GetSignInByTimes(U.signInMonth, 1).SignInReward;
            Assert.Equal((int)SignInRewardType.MAIN_FOOD, reward.signInRewardType);

            MainMenuClick(SignInDay(view, 1).SignInItem);
            // The wait needs both the reward view and a changed cornNum; then the count, today's
            // state, the coin total and the server's count must each show exactly one sign-in, and
            // the calendar must have closed.
            Assert.True(Host.RunUntil(() => MainMenuOne<GetRewardView>() != null && U.cornNum != corn, 100));
            Assert.Equal(1, U.signInCount);
            Assert.Equal(1, U.signInTodayState);
            Assert.Equal(corn + reward.signInRewardNum, U.cornNum);
            Assert.Equal(1, MainMenuPlayer().signInCount);
            Assert.Null(MainMenuOne<SignInView>());
        });
    }

    [Fact]
    public void SigningInTwiceOnOneDayIsRefused()
    {
        World.Ready();
        InMainMenu(menu =>
        {
            MainMenuClick(menu.SignInBtn);
            Host.RunFrames(2);
            // signInCount + 1 is the next day not yet signed: with three counted, cell 4 is
            // clicked and the count becomes 4, so the click below goes to cell 5.
            MainMenuClick(SignInDay(MainMenuOne<SignInView>(), U.signInCount + 1).SignInItem);
            Assert.True(Host.RunUntil(() => MainMenuOne<GetRewardView>() != null, 100), "the first sign-in of the day failed");
            int count = U.signInCount;
            // The probe starts after the first sign-in, so it sees only the refused attempts.
            Probe probe = Probe.Listen(EquipmentsNotification.SignInView);
            try
            {
                // Today is done: the next day's cell sends nothing.
                MainMenuClick(menu.SignInBtn);
                Host.RunFrames(2);
                MainMenuClick(SignInDay(MainMenuOne<SignInView>(), count + 1).SignInItem);
                Host.RunFrames(10);
                Assert.Empty(probe.Got);

                // Asked anyway, the server answers status 1 and nothing is counted.
                ApplicationFacade.GetInstance().SendNotification(SignInCheckedCommand.Name);
                Assert.True(Host.RunUntil(() => probe.Got.Count == 1, 100));
                Host.RunFrames(2);
                Assert.Equal(1, ((SignInCheckedResponse)probe.Got[0].Body).status);
                Assert.Equal(count, U.signInCount);
                Assert.Equal(count, MainMenuPlayer().signInCount);
                Assert.Single(UnityEngine.Object.FindObjectsOfType<GetRewardView>());
            }
            finally
            {
                probe.Stop();
            }
        });
    }

    [Fact]
    public void AFinishedTaskPushLightsTheRedPointAndItsRewardIsClaimed()
    {
        World.Ready();
        // MainMenuNoneFinished wraps InMainMenu, so states are reset before Main is entered and
        // restored only after leaving it.
        MainMenuNoneFinished(() => InMainMenu(menu =>
        {
            PlayerTaskVO t;
            // The server record is changed under its lock before the push, so the later claim
            // finds the task finished on the server too.
            lock (Stand.Server.Sync)
            {
                t = MainMenuPlayer().tasks[0];
                t.curNum = t.targetNum;
                t.state = 1;
            }
            // The red point starts off because no task is finished, so lighting it can come only
            // from this push.
            Assert.False(menu.taskRedPoint.enabled);
            Assert.True(Stand.Server.Push(World.Device, new PlayerTaskResponse { taskId = t.taskId, curNum = t.curNum, state = 1 }));
            Assert.True(Host.RunUntil(() => menu.taskRedPoint.enabled, 100));
            Assert.Equal(1, TaskConfig.GetInstance().currentTaskList.First(x => x.taskId == t.taskId).state);

            int corn = U.cornNum;
            MainMenuClick(menu.taskBtn);
            Host.RunFrames(2);
            TaskItemView row = MainMenuOne<PlayerTaskNewView>().Grid.GetComponentsInChildren<TaskItemView>().First(r => r.currentTaskId == t.taskId);
            MainMenuClick(row.GetRewardBtn);
            // Index 2 of the task's reward list is the amount the claim must add to cornNum; the
            // wait needs both client state 2 and that coin total.
            int reward = TaskParseXml.GetTaskById(t.taskId).rewardList[2];
            Assert.True(Host.RunUntil(() => TaskConfig.GetInstance().currentTaskList.First(x => x.taskId == t.taskId).state == 2 && U.cornNum == corn + reward, 100));
            // t is the server's own object, so state 2 here shows the server recorded the claim.
            Assert.Equal(2, t.state);
        }));
    }

    [Fact]
    public void TheRewardOfAnUnfinishedOrClaimedTaskIsNotAskedFor()
    {
        World.Ready();
        PlayerTaskVO open, claimed;
        lock (Stand.Server.Sync)
        {
            // The claimed task is set to state 2 before MainMenuNoneFinished, which resets only
            // state 1, so it stays claimed; the open task is reset to 0 if it was finished.
            open = MainMenuPlayer().tasks[1];
            claimed = MainMenuPlayer().tasks[2];
            claimed.curNum = claimed.targetNum;
            claimed.state = 2;
        }
        MainMenuNoneFinished(() => InMainMenu(menu =>
        {
            Probe probe = Probe.Listen(GetMainViewNotification.TASK00);
            try
            {
                MainMenuClick(menu.taskBtn);
                Host.RunFrames(2);
                TaskItemView[] rows = MainMenuOne<PlayerTaskNewView>().Grid.GetComponentsInChildren<TaskItemView>();
                int corn = U.cornNum;
                MainMenuClick(rows.First(r => r.currentTaskId == open.taskId).GetRewardBtn);
                MainMenuClick(rows.First(r => r.currentTaskId == claimed.taskId).GetRewardBtn);
                Host.RunFrames(10);
                // Neither button may send a task request within ten frames, and neither cornNum
                // nor the open task's server state may change.
                Assert.Empty(probe.Got);
                Assert.Equal(0, open.state);
                Assert.Equal(corn, U.cornNum);
            }
            finally
            {
                probe.Stop();
            }
        }));
    }

    [Fact]
    public void AFinishedAchievementPushShowsThePromptAndItsRewardIsClaimed()
    {
        World.Ready();
        MainMenuNoneFinished(() => InMainMenu(menu =>
        {
            AchievementVO a;
            lock (Stand.Server.Sync)
            {
                a = MainMenuPlayer().achievements[0];
                // curVal is set to the configured target value, matching what the push sends.
                a.curVal = AchievementParseXML.GetAchievementEntityById(a.achievementId).achievementValue;
                a.status = 1;
            }
            var push = new AchievementResponse { achievementList = new List<AchievementVO> { new AchievementVO { achievementId = a.achievementId, curVal = a.curVal, status = 1 } } };
            // The prompt starts hidden because no achievement is finished, so only this push can
            // show it.
            Assert.False(menu.AcievementPrompt.gameObject.activeSelf);
            Assert.True(Stand.Server.Push(World.Device, push));
            Assert.True(Host.RunUntil(() => menu.AcievementPrompt.gameObject.activeSelf, 100));

            int corn = U.cornNum;
            MainMenuClick(menu.AchievementBtn);
            Host.RunFrames(2);
            ClickAchievementItem row = MainMenuOne<AchievementView>().CollectionGrid.GetComponentsInChildren<ClickAchievementItem>().First(r => r.itemId == a.achievementId);
            // The reward button must be active for a finished achievement; after the click, the
            // complete icon and the configured reward count in cornNum mark the claim, with status
            // 2 on client and server.
            Assert.True(row.GetRewardBtn.gameObject.activeSelf);
            MainMenuClick(row.GetRewardBtn);
            int reward = AchievementParseXML.GetAchievementEntityById(a.achievementId).achievementRewardCount;
            Assert.True(Host.RunUntil(() => row.CompleteIcon.gameObject.activeSelf && U.cornNum == corn + reward, 100));
            Assert.Equal(2, U.achievementList.First(x => x.achievementId == a.achievementId).status);
            Assert.Equal(2, a.status);
        }));
    }

    [Fact]
    public void ClaimingAnUnfinishedOrClaimedAchievementShowsTheServersReason()
    {
        World.Ready();
        AchievementVO open, claimed;
        lock (Stand.Server.Sync)
        {
            open = MainMenuPlayer().achievements[1];
            claimed = MainMenuPlayer().achievements[2];
            // As with tasks, the status set here survives MainMenuNoneFinished, which resets only
            // status 1.
            claimed.status = 2;
        }
        MainMenuNoneFinished(() => InMainMenu(menu =>
        {
            MainMenuClick(menu.AchievementBtn);
            Host.RunFrames(2);
            int corn = U.cornNum;
            foreach (var claim in new[] { new { id = open.achievementId, tip = "未完成" }, new { id = claimed.achievementId, tip = "已领取" } })
            {
                // The command is sent directly with each id, past any check in the view; each must
                // bring its paired tip, the first for the open achievement and the second for the
                // claimed one.
                ApplicationFacade.GetInstance().SendNotification(ClickAchievementItemCommand.Name, claim.id);
                Assert.True(Host.RunUntil(() => UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Any(m => m.label.text == claim.tip), 100), claim.tip);
            }
            Assert.Equal(0, open.status);
            Assert.Equal(corn, U.cornNum);
        }));
    }

    [Fact]
    public void AFinishedGiftBagPushShowsThePromptAndTheGiftIsClaimedOnce()
    {
        World.Ready();
        MainMenuNoneFinished(() => InMainMenu(menu =>
        {
            GiftGameVO g;
            lock (Stand.Server.Sync)
            {
                g = MainMenuPlayer().gameGifts[0];
                g.state = 1;
            }
            // Type 4 is the game-gift kind here: the same number goes into the push, the tab
            // clicked below and the second claim's request.
            var push = new GiftBagFinishResponse { GiftBagFinishList = new List<GiftFinishVO> { new GiftFinishVO { type = 4, giftId = g.gameGiftId, state = 1 } } };
            Assert.False(menu.GiftBagPrompt.gameObject.activeSelf);
            Assert.True(Stand.Server.Push(World.Device, push));
            Assert.True(Host.RunUntil(() => menu.GiftBagPrompt.gameObject.activeSelf, 100));

            int corn = U.cornNum;
            MainMenuClick(menu.GiftBagBtn);
            Host.RunFrames(2);
            GiftBagView view = MainMenuOne<GiftBagView>();
            // Clicking the title item whose itemId is 4 selects the same kind as the push before
            // its row is looked up in GameGrid.
            MainMenuClick(view.GiftBagTitleGrid.GetComponentsInChildren<GiftTitleItem>().First(x => x.itemId == 4));
            GiftRewardtItem row = view.GameGrid.GetComponentsInChildren<GiftRewardtItem>().First(r => r.itemId == g.gameGiftId);
            MainMenuClick(row.GetRewardBtn);
            Func<GiftGameVO> mine = () => U.gameGiftBagList.First(x => x.gameGiftId == g.gameGiftId);
            // Only rewards of type 5 are summed as the coin gain: a gift giving 100 and 50 of type
            // 5 plus some of another type must add 150 to cornNum.
            int reward = GameGiftParseXML.GetGameGiftBagEntityById(g.gameGiftId).GameGiftBagReward.Where(r => r.GameGiftBagRewardType == 5).Sum(r => r.GameGiftBagRewardNum);
            Assert.True(Host.RunUntil(() => mine().state == 2 && U.cornNum == corn + reward, 100));
            Assert.Equal(2, g.state);

            // A second claim: the server answers status 2 and nothing is given.
            corn = U.cornNum;
            Probe probe = Probe.Listen(EquipmentsNotification.GiftBagClickGiftRewardView);
            try
            {
                ApplicationFacade.GetInstance().SendNotification(ClickGiftRewardtItemCommand.Name, new ClickGiftRewardtItemRequest { type = 4, giftId = g.gameGiftId });
                Assert.True(Host.RunUntil(() => probe.Got.Count == 1, 100));
                Host.RunFrames(2);
                Assert.Equal(2, ((ClickGiftRewardtItemResponse)probe.Got[0].Body).status);
                Assert.Equal(corn, U.cornNum);
            }
            finally
            {
                probe.Stop();
            }
        }));
    }

    [Fact]
    public void TheFirstTopUpGiftIsRefusedUntilPaidAndThenClaimed()
    {
        World.Ready();
        // A fresh account is used because the first top-up must start unbought; the menu test runs
        // inside it, and the world player comes back afterwards.
        AsNewPlayer("mainmenu-firsttopup", "首充君", () => InMainMenu(menu =>
        {
            MainMenuClick(menu.GiftBagBtn);
            Host.RunFrames(2);
            GiftBagView view = MainMenuOne<GiftBagView>();
            Assert.Equal(0, view.SelectedType);
            // The probe collects both answers in order, so Got[0] is the first top-up answer and
            // Got[1] the diamond order.
            Probe probe = Probe.Listen(EquipmentsNotification.GiftBagFirstTopUpView, GetMainViewNotification.BuyDiamond);
            try
            {
                ApplicationFacade.GetInstance().SendNotification(FirstTopupCommand.Name);
                Assert.True(Host.RunUntil(() => probe.Got.Count == 1, 100));
                // Status 1 refuses the gift, and the first-buy flag stays 0 while nothing is paid.
                Assert.Equal(1, ((FirstTopupResponse)probe.Got[0].Body).status);
                Assert.Equal(0, U.isFinishFirstBuyTopUpGiftBag);

                // The first top-up bought (order, paid at the billing stand-in, confirmed): the gift follows.
                ApplicationFacade.GetInstance().SendNotification(BuyDiamondCommand.Name, new BuyDiamondRequest { shopId = 999, buyType = 1 });
                Assert.True(Host.RunUntil(() => probe.Got.Count == 2, 100));
                // The order's trade number is marked paid on the server before the success
                // command; shop id 999 and buy type 1 go into both requests.
                Assert.True(Stand.Server.MarkPaid(((BuyDiamondResponse)probe.Got[1].Body).tradeNo));
                ApplicationFacade.GetInstance().SendNotification(BuyDiamondSuccessCommand.Name, new BuySuccussRequest { shopId = 999, buyType = 1 });
                Assert.True(Host.RunUntil(() => U.isFinishFirstBuyTopUpGiftBag == 1, 100));
                Assert.Equal(1, MainMenuPlayer().firstBuy);
                // After the gift, the view shows one reward item per entry of the first top-up
                // table, and the pet named by the reward of type 3 counts as bought.
                Assert.Equal(FirstTopUpGiftBagParseXML.firstTopUpGiftBagDict.Count, view.FirstTopUpRewardBackground.GetComponentsInChildren<GetRewardItem>().Length);
                Assert.True(U.IsBuyedPet(FirstTopUpGiftBagParseXML.firstTopUpGiftBagDict.Values.First(e => e.firstGiftRewardType == 3).firstGiftRewardTypeToId));
            }
            finally
            {
                probe.Stop();
            }
        }));
    }
}
