/*
 * These tests drive the settings bar, logout, sharing, the pay guide and common pop-ups on the one
 * booted World that all test classes share. The helpers press NGUI buttons by calling their
 * onClick delegates directly, then run frames or poll with Host.RunUntil for scene changes and
 * server replies. Singletons, PlayerPrefs and server records outlive a test, so each test changes
 * them inside try/finally or puts them back at its end, often by loading SettingsStage. Many
 * checks rely on Unity's overloaded == to detect a destroyed view.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Settings (SettingCtrl -> Setting, AudioMngr, StoryAnimCtr), log out (MainStartGameControl),
/// sharing (ShareGameToPlatfom, RewardShare -> SDKPlatformShare -> the device's share SDK), the pay
/// guide (GamMediator, MainStartGameControl -> GuidePayNewView/Mediator -> OpenSpecialUI ->
/// MainStartGameMediator; GoToSpecialUI) and the common pop-ups (CommonMesgTips, MaskPanel,
/// MoneyIsNotEnough), through the Main scene's menu and settings bar and the GameOver scene a run
/// ends in; a scene with only the UI root clears what a test opened.
/// </summary>
public class SettingsTests
{
    /// <summary>
    /// Invokes the delegate without any input, collider or button state. If no handler was
    /// registered on that object, the call throws a NullReferenceException.
    /// </summary>
    static void SettingsClick(Component c)
    {
        UIEventListener.Get(c.gameObject).onClick(c.gameObject);
    }

    /// <summary>
    /// Returns null when no live object of type T exists, so a missing view fails at its first
    /// member access.
    /// </summary>
    static T SettingsOne<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();
    }

    // A scene holding only the UI root, for the views a test builds.
    static Transform SettingsStage()
    {
        // Ready boots the world once, or logs it in again after another test changed the socket.
        // One frame then runs before the stage loads.
        World.Ready();
        Host.RunFrames(1);
        Host.LoadScene("SettingsStage");
        // Views built here go under UI Root/Camera, the same parent the Main scene's masked
        // pop-ups use, as the mask test checks.
        return GameObject.Find("UI Root").transform.Find("Camera");
    }

    // The main menu as the Main scene holds it, entered from LoginStart's button (GetMainViewMediator
    // fills UserInfos and flags the pay guide); the menu's Start has run.
    static MainStartGameControl SettingsMenu()
    {
        World.Ready();
        // LoginStart is loaded only when the current scene is another one. A test already on
        // LoginStart reuses that scene's GetMainView.
        if (Application.loadedLevelName != "LoginStart")
        {
            Host.LoadScene("LoginStart");
            // The new scene gets one frame before its button is looked up and clicked.
            Host.RunFrames(1);
        }
        SettingsClick(SettingsOne<GetMainView>().mainViewBtn);
        // This wait is far longer than the file's other scene waits because entering Main needs
        // the main-view data from the server. The message names that cause on a timeout.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300), "no main view data");
        // The extra frame lets the menu's Start run before callers use it.
        Host.RunFrames(1);
        return SettingsOne<MainStartGameControl>();
    }

    // The Main scene's settings bar, entered from LoginStart; its Start has run.
    static SettingCtrl SettingsBar()
    {
        SettingsMenu();
        return SettingsOne<SettingCtrl>();
    }

    static bool SettingsTip(string text)
    {
        // Matches exact label text on live tip items only. A tip whose time is up and has been
        // destroyed no longer counts.
        return UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Any(t => t.label.text == text);
    }

    static AndroidJavaObject.Record SettingsLastDeviceCall()
    {
        // Reads the record list under a lock on the list itself. The result is null when no device
        // call has been recorded.
        lock (AndroidJavaObject.Calls) return AndroidJavaObject.Calls.LastOrDefault();
    }

    static string SettingsScreenshot()
    {
        // The share views write their capture to this path. Deleting the file first means a later
        // File.Exists proves that a new capture was saved.
        string file = Application.persistentDataPath + "/ScreenShoot/screencapture.jpg";
        if (File.Exists(file)) File.Delete(file);
        return file;
    }

    [Fact]
    public void SwitchingMusicAndEffectsOffKeepsThemOffAfterTheNextStart()
    {
        SettingCtrl bar = SettingsBar();
        AudioMngr audio = AudioMngr.GetInstance();
        Assert.True(audio.bgMusic.isPlaying);
        Assert.Equal("menu", audio.bgMusic.clip.name);
        // Opening the bar shows both switches in their "on" sprites.
        SettingsClick(bar.setBtn);
        Assert.Equal("Zhujiemian06_Bth", bar.bgBtn.GetComponent<UISprite>().spriteName);
        Assert.Equal("Zhujiemian05_Bth", bar.efbtn.GetComponent<UISprite>().spriteName);

        // Each click flips one switch, so after these two clicks both music and effects are off.
        SettingsClick(bar.bgBtn.transform);
        SettingsClick(bar.efbtn.transform);
        Assert.Equal("Zhujiemian13_Bth", bar.bgBtn.GetComponent<UISprite>().spriteName);
        Assert.Equal("Zhujiemian14_Bth", bar.efbtn.GetComponent<UISprite>().spriteName);
        Assert.False(audio.bgMusicON);
        Assert.False(audio.bgMusic.isPlaying);
        Assert.False(audio.bgEffectON);
        string uid = UserInfos.GetInstance().userId;
        // Settings are saved per user, under the uid followed by the setting name. The default of
        // 1 makes the check fail if nothing was saved.
        Assert.Equal(0, PlayerPrefs.GetInt(uid + "bgMusicON", 1));
        Assert.Equal(0, PlayerPrefs.GetInt(uid + "bgEffectON", 1));
        // An effect asked for now stays silent.
        audio.bgEffect.Stop();
        // The effect was stopped just before, so any playing state now could only come from this
        // click.
        SettingsClick(bar.setBtn);
        Assert.False(audio.bgEffect.isPlaying);

        // The next start: a new AudioMngr (all on, as its Start sets), then login and LoginStart,
        // where GetMainView applies the saved settings before the menu music.
        GameObject next = Blank.Holder("AudioMngr", null, 9, typeof(AudioMngr));
        // The new AudioMngr must survive the scene loads of the re-login, as the start-up one
        // does.
        UnityEngine.Object.DontDestroyOnLoad(next);
        AudioMngr started = next.GetComponent<AudioMngr>();
        try
        {
            World.LoginAgain();
            // The freshly built component has become the instance that GetInstance returns, and it
            // took its settings from the saved prefs.
            Assert.Same(started, AudioMngr.GetInstance());
            Assert.False(started.bgMusicON);
            Assert.False(started.bgEffectON);
            Assert.Equal("menu", started.bgMusic.clip.name);
            Assert.False(started.bgMusic.isPlaying);
        }
        finally
        {
            UnityEngine.Object.Destroy(next);
            // Makes the original AudioMngr the singleton again, because the destroyed one was the
            // last to register.
            AudioMngr._this = audio;
            // Switches both settings back on from a fresh bar. This saves 1 under the user's keys,
            // so later tests start with sound on.
            SettingCtrl again = SettingsBar();
            SettingsClick(again.bgBtn.transform);
            SettingsClick(again.efbtn.transform);
            Host.LoadScene("SettingsStage");
        }
        Assert.True(audio.bgMusicON && audio.bgEffectON && audio.bgMusic.isPlaying);
        // Here the default is 0, so only a saved 1 passes.
        Assert.Equal(1, PlayerPrefs.GetInt(UserInfos.GetInstance().userId + "bgMusicON", 0));
    }

    [Fact]
    public void TheSettingsBarSlidesOpensAboutAndPlaysTheStory()
    {
        // A new account's first login (LoginRandomNameMediator) brings the welcome story once.
        TempValue.GetInstance().isFirstLogin = true;
        // Entering with isFirstLogin set makes the bar add StoryAnim under itself and clear the
        // flag, so the story shows only once.
        SettingCtrl bar = SettingsBar();
        Assert.False(TempValue.GetInstance().isFirstLogin);
        Transform story = bar.transform.Find("StoryAnim(Clone)");
        GameObject[] pages = story.GetComponent<GetCommponent>().defaultGameObject;
        Assert.True(pages[0].activeSelf);
        Assert.False(pages[1].activeSelf);
        // The first page's animation ends: "Next" comes on and turns the page.
        pages[0].transform.Find("Next").gameObject.SetActive(true);
        // One frame lets the story notice that Next is active and turn to the second page.
        Host.RunFrames(1);
        Assert.False(pages[0].activeSelf);
        Assert.True(pages[1].activeSelf);
        // Destroy takes effect at the end of the frame, so a frame runs before the story's absence
        // is checked.
        SettingsClick(story.GetComponentInChildren<UIButton>());
        Host.RunFrames(1);
        Assert.Null(bar.transform.Find("StoryAnim(Clone)"));
        AudioSource effect = AudioMngr.GetInstance().bgEffect;
        Assert.Equal("ui_menu_button_01", effect.clip.name);
        Assert.True(effect.isPlaying);

        SettingsClick(bar.setBtn);
        // The first press of setBtn slides the list down to y = -100, and the second press at 185
        // moves it back to zero.
        Assert.Equal(new Vector3(0, -100, 0), bar.settingList.transform.localPosition);
        // About replaces the list, and closeAbout swaps them back.
        SettingsClick(bar.aboutusBtn);
        Assert.True(bar.aboutUs.activeSelf);
        Assert.False(bar.settingList.gameObject.activeSelf);
        SettingsClick(bar.closeAbout.transform);
        Assert.False(bar.aboutUs.activeSelf);
        Assert.True(bar.settingList.gameObject.activeSelf);
        SettingsClick(bar.setBtn);
        Assert.Equal(Vector3.zero, bar.settingList.transform.localPosition);

        // The story button plays it again, under the UI camera (the bar sits in a panel under it).
        Transform camera = GameObject.Find("UI Root/Camera").transform;
        // A replay of the story is parented to the UI camera, not to the bar.
        SettingsClick(bar.showAnim.transform);
        story = camera.Find("StoryAnim(Clone)");
        SettingsClick(story.GetComponentInChildren<UIButton>());
        Host.RunFrames(1);
        Assert.Null(camera.Find("StoryAnim(Clone)"));
        Host.LoadScene("SettingsStage");
    }

    [Fact]
    public void BackToStartForgetsTheOwnedItemsAndOpensLoginStart()
    {
        MainStartGameControl menu = SettingsMenu();
        Assert.NotEmpty(UserInfos.GetInstance().buyedCarEquipment);
        Assert.NotEmpty(UserInfos.GetInstance().buyedDriverEquipment);

        // The back button leaves Main for LoginStart.
        SettingsClick(menu.backStartBtn.transform);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "LoginStart", 5));
        // Unity's == reports a destroyed object as null, so this shows the menu went with the Main
        // scene.
        Assert.True(menu == null);
        Assert.False(ApplicationFacade.GetInstance().HasMediator(MainStartGameMediator.NAME));
        // Logout empties all three owned-equipment lists and clears the sign-in flag.
        Assert.Empty(UserInfos.GetInstance().buyedCarEquipment);
        Assert.Empty(UserInfos.GetInstance().buyedDriverEquipment);
        Assert.Empty(UserInfos.GetInstance().buyedWheelEquipment);
        Assert.False(UserInfos.GetInstance().IsShowSiginIn);
        // One frame lets LoginStart register its GetMainViewMediator.
        Host.RunFrames(1);
        Assert.True(ApplicationFacade.GetInstance().HasMediator(GetMainViewMediator.NAME));
    }

    [Fact]
    public void TheResultSharedToAFriendGoesToTheDeviceAndItsAnswerShowsATip()
    {
        string file = SettingsScreenshot();
        RunEnd.Ready();
        RunEnd.Stage();
        Host.RunFrames(5);
        // The run's points beat the high score.
        UserInfos.GetInstance().currentScore = UserInfos.GetInstance().highScore + 1;
        FinishGameView view = RunEnd.End();
        RunEnd.RestoreTasks();
        SettingsClick(view.shareBtn);
        ShareGameToPlatfom share = SettingsOne<ShareGameToPlatfom>();
        // The share view copies the result view's distance, and a nonzero value shows it was not
        // left at its default.
        Assert.Equal(view.tempDistance.ToString(), share.distanceLabel.text);
        Assert.NotEqual("0", share.distanceLabel.text);
        Assert.True(share.highestScoreStatus.enabled);
        // The share buttons stay disabled while the screen capture is being saved.
        Assert.False(share.weChatFriend.enabled);

        // The buttons come once the screen is saved.
        Assert.True(Host.RunUntil(() => share.weChatFriend.enabled, 20));
        Assert.True(File.Exists(file));
        SettingsClick(share.weChatFriend);
        AndroidJavaObject.Record call = SettingsLastDeviceCall();
        // The friend share calls the current activity with argument "1", while the moments share
        // below sends "2".
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", call.target);
        Assert.Equal("ShareToWeChatFriend", call.member);
        Assert.Equal(new object[] { "1" }, call.args);

        // The share SDK answers as the device does, by message to the SDKPlatformShare object.
        SDKPlatformShare.GetInstance().gameObject.SendMessage("WeChatFriendCallBack", "true");
        // The success tip appears only after the callback message, not after the button click.
        Assert.True(Host.RunUntil(() => SettingsTip("分享好友成功！"), 5), "no tip");
    }

    [Fact]
    public void TheRewardSharedToMomentsShowsATipForAFailureAndNoneForACancel()
    {
        Transform camera = SettingsStage();
        string file = SettingsScreenshot();
        // As GetRewardView/GiftBagView's share button adds it.
        RewardShare share = NGUITools.AddChild(camera.gameObject, ResManager.Load("Prefab/Main/RewardShare")).GetComponent<RewardShare>();
        // One frame lets RewardShare's Start hide the QR code.
        Host.RunFrames(1);
        Assert.False(share.QRCode.activeSelf);

        // Pressing the share button shows the QR code for the capture and disables the return
        // button. When the capture finishes, the QR code is hidden, return is enabled again and
        // the device call is made.
        SettingsClick(share.weChatMoments);
        Assert.True(share.QRCode.activeSelf);
        Assert.False(share.returnBtn.isEnabled);
        Assert.True(Host.RunUntil(() => share.returnBtn.isEnabled, 5));
        Assert.False(share.QRCode.activeSelf);
        Assert.True(File.Exists(file));
        AndroidJavaObject.Record call = SettingsLastDeviceCall();
        Assert.Equal("ShareToWeChatMoments", call.member);
        Assert.Equal(new object[] { "2" }, call.args);

        // A "cancel" answer brings neither tip, even after three frames.
        SDKPlatformShare.GetInstance().gameObject.SendMessage("WeChatMomentsCallBack", "cancel");
        Host.RunFrames(3);
        Assert.False(SettingsTip("分享朋友圈成功！") || SettingsTip("分享朋友圈失败！"));
        // A "false" answer brings the failure tip.
        SDKPlatformShare.GetInstance().gameObject.SendMessage("WeChatMomentsCallBack", "false");
        Assert.True(Host.RunUntil(() => SettingsTip("分享朋友圈失败！"), 5), "no tip");

        SettingsClick(share.returnBtn);
        Host.RunFrames(1);
        // Return destroys the share view.
        Assert.True(share == null);
    }

    [Fact]
    public void OriginalCarAfterThreeDeathsSuggestsAnotherCarOrRoleForToday()
    {
        MainStartGameControl menu = SettingsMenu();
        // The first top-up guide of the menu's start, if due today, is closed first.
        foreach (GuidePayNewView shown in UnityEngine.Object.FindObjectsOfType<GuidePayNewView>()) SettingsClick(shown.closeBtn);
        Host.RunFrames(1);
        // The original car and driver (as the menu shows a new player's), three runs lost with them.
        CarConfig.GetInstance().carIcon = "Car1";
        CarConfig.GetInstance().driverIcon = "Driver1";
        CarConfig.GetInstance().carDeathTimes = 3;

        // With the original car, the original driver and three deaths, the start button opens a
        // guide under the menu instead of starting a run. Main stays loaded and the death count
        // resets to 0.
        SettingsClick(menu.GetComponentInChildren<GameView>().startGameBtn);
        Host.RunFrames(1);
        GuidePayNewView guide = SettingsOne<GuidePayNewView>();
        Assert.Same(menu.transform, guide.transform.parent);
        Assert.Equal(0, CarConfig.GetInstance().carDeathTimes);
        Assert.Equal("Main", Application.loadedLevelName);
        // The guide suggests either a car or a role. Its text and its PlayerPrefs key, CarDay or
        // RoleDay, follow that choice.
        SpecialUI type = guide.openSpecialUIType;
        Assert.Equal(type, GuidePayManage.GetInstance().specialUI);
        Assert.Contains(type == SpecialUI.CarUI ? "换一辆车" : "换一个角色", guide.content.text);
        string day = type == SpecialUI.CarUI ? "CarDay" : "RoleDay";

        // "Not again today" ticked, then unticked.
        guide.toggle.value = true;
        SettingsClick(guide.toggle);
        // Ticking the box saves today's day of the month, which stops this guide for today.
        // Unticking it at 308 deletes the key.
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt(day));
        Assert.False(UserInfos.GetInstance().IsShowGuidePayTip(type));
        guide.toggle.value = false;
        SettingsClick(guide.toggle);
        Assert.False(PlayerPrefs.HasKey(day));
        Host.LoadScene("SettingsStage");
        // GuidePayManage outlives the scene, so its special UI is cleared for later tests.
        GuidePayManage.GetInstance().specialUI = SpecialUI.None;
    }

    [Fact]
    public void TheFirstTopUpGuideOpensTheGiftBagsOncePerDay()
    {
        // A new day for a player who has not paid (the server's firstBuy 0).
        PlayerPrefs.DeleteKey("GiftDay");
        int firstBuy;
        // The server's record is changed under its Sync lock. The old firstBuy is saved and put
        // back in finally.
        lock (Stand.Server.Sync)
        {
            firstBuy = Stand.Server.GetPlayer(World.Device).firstBuy;
            Stand.Server.GetPlayer(World.Device).firstBuy = 0;
        }
        try
        {
            MainStartGameControl menu = SettingsMenu();
            Assert.False(GuidePayManage.GetInstance().isPay);
            GuidePayNewView guide = SettingsOne<GuidePayNewView>();
            Assert.Same(menu.transform, guide.transform.parent);
            Assert.Contains("首充礼包", guide.content.text);
            // Showing the guide stamps GiftDay with today's day and clears isShowGuidePay.
            Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("GiftDay"));
            Assert.False(GuidePayManage.GetInstance().isShowGuidePay);

            // Open destroys the guide and puts a GiftBagView under the menu with no special UI
            // set.
            SettingsClick(guide.openBtn);
            Host.RunFrames(1);
            Assert.True(guide == null);
            Assert.NotNull(menu.GetComponentInChildren<GiftBagView>());
            Assert.Equal(SpecialUI.None, GuidePayManage.GetInstance().specialUI);

            // A second entry on the same day finds today in GiftDay, so no guide appears.
            SettingsMenu();
            Assert.Null(SettingsOne<GuidePayNewView>());
        }
        finally
        {
            lock (Stand.Server.Sync) Stand.Server.GetPlayer(World.Device).firstBuy = firstBuy;
            Host.LoadScene("SettingsStage");
        }
    }

    [Fact]
    public void AfterARunTheUpgradeHintSendsToTheMainMenuWithTheUpgradeToOpen()
    {
        GuidePayManage pay = GuidePayManage.GetInstance();
        // The upgrade flags live on a singleton, so the old values are saved and restored in
        // finally.
        bool car = pay.isUpgradeCar, role = pay.isUpgradeRole;
        pay.isUpgradeCar = true;
        pay.isUpgradeRole = false;
        try
        {
            RunEnd.Ready();
            RunEnd.Stage();
            Host.RunFrames(5);
            RunEnd.End();
            GoToSpecialUI view = SettingsOne<GoToSpecialUI>();
            Assert.Equal("升级一下角色", view.content.text);

            // The hint's button records the UI to open and flags isShowGuidePay_FinishGame before
            // Main loads.
            SettingsClick(view.btn);
            Assert.Equal(SpecialUI.UpgradeRoleUI, pay.specialUI);
            Assert.True(pay.isShowGuidePay_FinishGame);
            Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 5));
        }
        finally
        {
            RunEnd.RestoreTasks();
            pay.isUpgradeCar = car;
            pay.isUpgradeRole = role;
            pay.isShowGuidePay_FinishGame = false;
            pay.specialUI = SpecialUI.None;
        }
    }

    [Fact]
    public void TipsShowOneByOneOnceEachAndGoWhenTheirTimeIsUp()
    {
        World.Ready();
        // Waiting for an empty queue keeps tips left from earlier tests out of the order checked
        // here.
        Assert.True(Host.RunUntil(() => CommonMesgTips.msgList.Count == 0, 20));
        CommonMesgTips tips = CommonMesgTips.GetInstance();
        tips.ShowTipsMsg("SettingsTests one", 0.5f);
        tips.ShowTipsMsg("SettingsTests one", 3f);
        tips.ShowTipsMsg("SettingsTests two", 0.5f);

        // One queued tip is shown per frame: "one" after the first frame and "two" after the
        // second. Three calls then leave an empty queue, so the repeated "one" was not shown as a
        // tip of its own.
        Host.RunFrames(1);
        Assert.True(SettingsTip("SettingsTests one"));
        Assert.False(SettingsTip("SettingsTests two"));
        Host.RunFrames(1);
        Assert.True(SettingsTip("SettingsTests two"));
        Assert.Empty(CommonMesgTips.msgList);
        Host.RunFrames(10);
        Assert.True(SettingsTip("SettingsTests one"));
        Host.RunFrames(10);
        // After 20 more frames both tips have timed out and been destroyed.
        Assert.False(SettingsTip("SettingsTests one") || SettingsTip("SettingsTests two"));
    }

    [Fact]
    public void PopUpsSitOnMasksThatStackAndGoWithThem()
    {
        MainStartGameControl menu = SettingsMenu();
        Transform camera = GameObject.Find("UI Root/Camera").transform;
        // The menu's mail button pops the mail box up, a ranking row's info pops up over it.
        SettingsClick(menu.mailBtn);
        GameObject first = SettingsOne<MailView>().gameObject;
        GameObject mask = first.transform.parent.gameObject;
        // The pop-up's parent is a mask placed directly under the UI camera.
        Assert.Same(camera, mask.transform.parent);
        // The mask takes depth 1000 and the pop-up one above it.
        Assert.Equal(1000, mask.GetComponent<UIPanel>().depth);
        Assert.Equal(1001, first.GetComponent<UIPanel>().depth);
        // Not modal: a click on the mask leaves it.
        mask.SendMessage("OnClick");
        Host.RunFrames(1);
        // The mask survives its own click.
        Assert.True(mask != null);

        Range row = null;
        // Ranking rows come from the server, so the wait needs both a row and a handler on its
        // info button. The assignment in the lambda keeps the row it found.
        Assert.True(Host.RunUntil(() => (row = SettingsOne<Range>()) != null && UIEventListener.Get(row.showItem.gameObject).onClick != null, 100), "no ranking");
        SettingsClick(row.showItem);
        Host.RunFrames(1);
        SeePlayerInfoView second = SettingsOne<SeePlayerInfoView>();
        // A second pop-up stacks 10 above the first: its mask at 1010 and the view at 1011.
        Assert.Equal(1010, second.transform.parent.GetComponent<UIPanel>().depth);
        Assert.Equal(1011, second.GetComponent<UIPanel>().depth);
        SettingsClick(second.close.transform);
        Host.RunFrames(1);
        Assert.True(second == null);
        // Closing the top pop-up leaves the lower pop-up and its mask in place.
        Assert.True(first != null && mask != null);
        Host.LoadScene("SettingsStage");
    }

    [Fact]
    public void NotEnoughMoneyOffersTheShopOnTheMissingCurrency()
    {
        MainStartGameControl menu = SettingsMenu();
        int corn = UserInfos.GetInstance().cornNum;
        // With no corn, buying item 40001 from the buff shop asks the player to get more.
        UserInfos.GetInstance().cornNum = 0;
        try
        {
            // As the menu's buff shop asks for the corn it lacks.
            ShopListView buff = SettingsOne<LoadShopList>().Grid.GetComponentsInChildren<ShopListView>().First(r => r.propId == 40001);
            SettingsClick(buff.buyBtn);
            MoneyIsNotEnough ask = SettingsOne<MoneyIsNotEnough>();
            // The label includes NGUI's bold markup, so [b] and [-] are part of the match.
            Assert.Equal("[b]玉米不足，是否需要更多玉米？[-]", ask.content.text);
            Host.RunFrames(1);
            // No destroys the dialog without opening the shop.
            SettingsClick(ask.No);
            Host.RunFrames(1);
            Assert.True(ask == null);
            Assert.Null(menu.GetComponentInChildren<CornDiamondPopWindow>());

            SettingsClick(buff.buyBtn);
            ask = SettingsOne<MoneyIsNotEnough>();
            Host.RunFrames(1);
            // Yes opens the corn and diamond window on the corn tab, the currency that was
            // missing.
            SettingsClick(ask.Yes);
            CornDiamondPopWindow shop = menu.GetComponentInChildren<CornDiamondPopWindow>();
            Assert.True(shop.toggleCorn.value);
            Assert.False(shop.toggleDiamond.value);
            Host.LoadScene("SettingsStage");
            Assert.True(ask == null);
        }
        finally
        {
            // Puts the client's corn back, since other tests read it.
            UserInfos.GetInstance().cornNum = corn;
        }
    }

    [Fact]
    public void BackOpensTheQuitDialogWhoseNoClosesItAndWhoseYesQuits()
    {
        SettingsMenu();
        // Escape is fed as a key release, and two frames let it open the dialog.
        Host.KeysUp.Add(KeyCode.Escape);
        Host.RunFrames(2);
        QuitGame quit = SettingsOne<QuitGame>();
        // The dialog pauses the timer of the scene it opens in.
        Assert.True(GameTimeManage.GetInstance());
        // The open dialog has paused time.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("您确定要退出游戏吗？", quit.content.text);
        SettingsClick(quit.no);
        Host.RunFrames(1);
        Assert.True(quit == null);
        // No closes the dialog without setting the quit flag.
        Assert.False(TempValue.GetInstance().isQuitGame);

        // Back again, on the start screen: the dialog opens again and its yes quits.
        Host.LoadScene("LoginStart");
        Host.KeysUp.Add(KeyCode.Escape);
        Host.RunFrames(2);
        quit = SettingsOne<QuitGame>();
        try
        {
            Assert.Equal(0f, Time.timeScale);
            SettingsClick(quit.yes);
            // Yes requests a quit and restores the time scale to 1.
            Assert.True(Host.QuitRequested);
            Assert.Equal(1f, Time.timeScale);
        }
        finally
        {
            // Clears the quit request and the pause flag, and destroys the dialog, so the shared
            // world goes on running for later tests.
            Host.QuitRequested = false;
            TempValue.GetInstance().isGamePause = false;
            UnityEngine.Object.Destroy(quit.gameObject);
            Host.RunFrames(1);
        }
    }
}
