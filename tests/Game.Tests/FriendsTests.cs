/*
 * Plays the game's friend, ranking and PK screens against a second player, a FriendsPeer that logs
 * in over its own TCP connection and sends requests or reads what the game's actions push to him.
 * Every test calls World.Ready and InMain, which clears leftover pop-ups and PK state, goes from
 * LoginStart into Main and waits until the friend and ranking list mediators are registered.
 * Buttons are pressed by calling their UIEventListener onClick directly, and Until then runs
 * frames until the next view and its mediator exist, since both appear only on later frames.
 * Results are checked in the game's UserInfos and PKContent, in the shown widgets and in
 * Stand.Server's player records. Dispose removes the opened views and closes every peer.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// Friend, ranking and PK jobs: the world's player in the game against a second player who speaks
/// to the server stand-in over his own connection (FriendsPeer).
/// </summary>
public class FriendsTests : IDisposable
{
    /// <summary>
    /// Id of the game's own logged-in player; peers send it as friendId, and the pushes they
    /// receive are checked against it.
    /// </summary>
    static long WorldId { get { return UserInfos.GetInstance().playersId; } }

    // The title the server stand-in gives a friend request mail.
    const string Asks = " wants to be your friend";

    // ---- jobs

    [Fact]
    public void AFriendPushedIntoTheListGetsARowWhoseLikeReachesTheServer()
    {
        World.Ready();
        InMain();
        var list = One<FriendsListControl>();
        var peer = Peer("like");
        // Befriend finishes on the server and in UserInfos, but the list row is built on later
        // frames, so the row is polled for rather than read at once.
        Befriend(peer);

        ShowFriendsView row = null;
        Until(() => (row = Row(list, peer.Id)) != null);
        Assert.Equal(peer.Nick, row.name.text);
        // Clicking like marks the row first; the friend record in UserInfos and the server's
        // worshipped map, keyed by the peer's id, are then checked to show the like went over the
        // socket.
        Click(row.likeBtn.gameObject);
        Until(() => row.hasWorship == 1);
        Assert.Equal(1, Friend(peer.Id).hasWorship);
        lock (Stand.Server.Sync) Assert.True(Stand.Server.GetPlayer(World.Device).worshipped.ContainsKey(peer.Id));
    }

    [Fact]
    public void APlayerFoundByNicknameIsShownAndAddingHimSendsHimARequest()
    {
        World.Ready();
        InMain();
        var peer = Peer("find");
        FindFriendView find = OpenFindFriend();
        Until(() => find.grid.transform.childCount > 0); // the random referral

        // The result label must show the peer's nick and the grid's FriendInfo must carry his id,
        // so the answer is his and not the random referral already in the grid.
        find.inputId.value = peer.Nick;
        Click(find.findBtn.gameObject);
        Until(() => find.playerName.text == peer.Nick);
        Assert.Equal(peer.Id, find.grid.GetComponentInChildren<FriendInfo>().friendId);
        // Adding sends the request at once: the peer's next ApplayPushResponse names the world's
        // player and the server lists the peer among that player's applied ids. Next blocks on the
        // socket, so no Until is needed.
        Click(find.addBtn.gameObject);
        Assert.Equal(WorldId, peer.Next<ApplayPushResponse>().friendId);
        lock (Stand.Server.Sync) Assert.Contains(peer.Id, Stand.Server.GetPlayer(World.Device).applied);
    }

    [Fact]
    public void AcceptingAFriendRequestMailMakesBothFriends()
    {
        World.Ready();
        InMain();
        var peer = Peer("reply");
        // Listening starts before the peer sends, so the notification raised by the incoming
        // request is not missed; the assertion below shows it arrives under
        // RefuseApplyFriendRequest with an ApplayPushResponse body.
        var asked = Probe.Listen(GetMainViewNotification.RefuseApplyFriendRequest);
        peer.Send(new ApplyFriendRequest { friendId = WorldId });
        PlayerMailVO mail = null;
        // Both the mail and the notification must be in before the probe stops.
        Until(() => (mail = MailFrom(peer, Asks)) != null && asked.Got.Count > 0);
        asked.Stop();
        Assert.Equal(peer.Id, Assert.IsType<ApplayPushResponse>(asked.Got[0].Body).friendId);

        MailContentView content = OpenMail(mail);
        // Confirming accepts the request; content == null turns true once the view is destroyed,
        // relying on UnityEngine.Object's equality reporting destroyed objects as null.
        Click(content.confirmBtn.gameObject);
        Until(() => Friend(peer.Id) != null && content == null);
        Assert.DoesNotContain(mail, UserInfos.GetInstance().mailList);
        Assert.Equal(WorldId, peer.Next<NewFriendResponse>().playerFriendVO.friendId);
    }

    [Fact]
    public void DeletingAFriendFromHisInfoRemovesHimOnBothSides()
    {
        World.Ready();
        InMain();
        var peer = Peer("del");
        Befriend(peer);
        var list = One<FriendsListControl>();
        ShowFriendsView row = null;
        // The row's onClick is set after the row appears, and Click calls it directly, so clicking
        // before it is set would throw NullReferenceException.
        Until(() => (row = Row(list, peer.Id)) != null && UIEventListener.Get(row.gameObject).onClick != null);

        Click(row.gameObject);
        SeePlayerInfoView info = null;
        Until(() => (info = One<SeePlayerInfoView>()) != null && ApplicationFacade.GetInstance().HasMediator(SeePlayerInfoMediator.NAME));
        // A friend's info panel shows the delete-friend sprite on its button; a stranger's shows
        // the add-friend one, as the ranking test checks.
        Assert.Equal("删除好友", info.clickBtnName.spriteName);
        Click(info.btn);
        DeleteFriend dialog = null;
        Until(() => (dialog = One<DeleteFriend>()) != null && ApplicationFacade.GetInstance().HasMediator(DeleteFriendMediator.NAME));
        Click(dialog.yes.gameObject);
        // info turns null when the panel is destroyed after the confirm; the row must also leave
        // the list.
        Until(() => info == null && Row(list, peer.Id) == null);
        Assert.Null(Friend(peer.Id));
        Assert.Equal(WorldId, peer.Next<DelFriendPushResponse>().friendId);
    }

    [Fact]
    public void AnotherPlayersInfoFromTheRankingOffersToAddHim()
    {
        World.Ready();
        var peer = Peer("see");
        // The score is set before InMain, so the ranking fetched on entering Main already carries
        // the peer.
        lock (Stand.Server.Sync) Stand.Server.GetPlayer(peer.Nick).scoreMax = 500000;
        InMain();
        var ranking = One<RangeListControl>();
        Range row = null;
        Until(() => (row = ranking.Range_Grid.GetComponentsInChildren<Range>().FirstOrDefault(r => r.nameLabel.text == peer.Nick)) != null
            && UIEventListener.Get(row.showItem.gameObject).onClick != null);

        Click(row.showItem.gameObject);
        SeePlayerInfoView info = null;
        Until(() => (info = One<SeePlayerInfoView>()) != null && ApplicationFacade.GetInstance().HasMediator(SeePlayerInfoMediator.NAME));
        Assert.Equal("昵称:" + peer.Nick, info.nameLabel.text);
        Assert.Equal("ID:" + peer.Id, info.idLabel.text);
        Assert.Equal("加为好友", info.clickBtnName.spriteName);
        Click(info.btn);
        Assert.Equal(WorldId, peer.Next<ApplayPushResponse>().friendId);
        // Only a request was sent, so he is still no friend.
        Assert.Equal(0, info.rankingIsFriend);
    }

    [Fact]
    public void TheRankingListShowsThePlayersByBestScoreAndTheGroupPushIsKept()
    {
        World.Ready();
        var peer = Peer("rank");
        // rows[0] is asserted to be the peer, so this score must beat every other best score the
        // server holds; the rows match tempResultList in count and come top score first.
        lock (Stand.Server.Sync) Stand.Server.GetPlayer(peer.Nick).scoreMax = 1000000;
        InMain();
        var ranking = One<RangeListControl>();
        Until(() => ranking.Range_Grid.transform.childCount > 0);

        Range[] rows = ranking.Range_Grid.GetComponentsInChildren<Range>();
        Assert.Equal(UserInfos.GetInstance().tempResultList.Count, rows.Length);
        Assert.Equal(peer.Nick, rows[0].nameLabel.text);
        Assert.Equal("1000000", rows[0].score.text);
        Assert.Contains(rows, r => r.nameLabel.text == UserInfos.GetInstance().playerName);

        // The push to the world's device must report success, and the game must then store
        // curGroup 3; no view takes part.
        Assert.True(Stand.Server.Push(World.Device, new PlayerGroupResponse { curGroup = 3 }));
        Until(() => UserInfos.GetInstance().playerCurrentGruop == 3);
    }

    [Fact]
    public void AChallengeFromTheFriendListIsSentAfterTheRunAndShowsThePkPanel()
    {
        World.Ready();
        InMain();
        var peer = Peer("pk");
        Befriend(peer);
        var list = One<FriendsListControl>();
        ShowFriendsView row = null;
        Until(() => (row = Row(list, peer.Id)) != null);
        // Exactly one PKING notification must come from the click, raised within the click itself,
        // as no frame runs before the probe stops.
        var pking = Probe.Listen(GetMainViewNotification.PKING);
        Click(row.pkBtn.gameObject);
        pking.Stop();
        Assert.Single(pking.Got);
        Assert.Equal(peer.Id, PKContent.GetInstance().friendId);
        Assert.Equal(peer.Nick, PKContent.GetInstance().Player2Name);
        // Corn is read before the run so the cost can be checked after it.
        int corn;
        lock (Stand.Server.Sync) corn = Stand.Server.GetPlayer(World.Device).corn;

        // The run itself belongs to the run jobs; its result screen sends the challenge.
        FinishGameView finish = FinishScreen();
        Until(() => finish.isPk && UserInfos.GetInstance().pkTimes > 0);
        Assert.Equal(1, Friend(peer.Id).hasPK);
        Assert.Equal(Stand.Server.PkPerDay, UserInfos.GetInstance().maxPkTimes);
        // Server corn after the run, less the run's tempCorn, must equal the corn before less
        // PkCost: with 100 before, PkCost 10 and tempCorn 25 the server holds 115, and 115 − 25 =
        // 90 = 100 − 10.
        lock (Stand.Server.Sync) Assert.Equal(corn - Stand.Server.PkCost, Stand.Server.GetPlayer(World.Device).corn - finish.tempCorn);
        Assert.StartsWith(UserInfos.GetInstance().playerName, peer.Next<NewMailResponse>().playerMailVO.title);

        Click(finish.backBtn.gameObject);
        PK panel = One<PK>();
        Assert.Equal(peer.Nick, panel.Player2Name.text);
        // The peer has not answered, so the panel waits.
        Assert.True(panel.Waiting.gameObject.activeSelf);
    }

    [Fact]
    public void AnAcceptedChallengeIsJudgedByTheRunsScoreAgainstTheChallengers()
    {
        World.Ready();
        InMain();
        var peer = Peer("accept");
        Befriend(peer);
        // The peer's last score, 5, is what the PK panel later shows as the challenger's score;
        // status 0 means the server took the challenge and mailed it.
        lock (Stand.Server.Sync) Stand.Server.GetPlayer(peer.Nick).lastScore = 5;
        Assert.Equal(0, peer.Ask<StartPkResponse>(new StartPkRequest { friendId = WorldId }).status);
        PlayerMailVO mail = null;
        Until(() => (mail = MailFrom(peer, " challenges you")) != null);

        MailContentView content = OpenMail(mail);
        Click(content.confirmBtn.gameObject);
        // Confirming a challenge mail starts no PK yet; it marks PKContent to accept this mail's
        // challenge after the next run.
        Assert.True(PKContent.GetInstance().acceptFriendPk);
        Assert.Equal(mail.mailId, PKContent.GetInstance().acceptPkMailId);

        // Set before FinishScreen so the GameOver screen judges this score; the panel is compared
        // with finish.tempScore, the value that screen derived, not with 900 itself.
        UserInfos.GetInstance().currentScore = 900; // the run's score
        FinishGameView finish = FinishScreen();
        Until(() => finish.isAcceptPk);
        Assert.DoesNotContain(mail, UserInfos.GetInstance().mailList);
        Click(finish.backBtn.gameObject);
        PK panel = One<PK>();
        Assert.Equal(peer.Nick, panel.Player2Name.text);
        Assert.Equal(finish.tempScore.ToString(), panel.Player1Score.text);
        Assert.Equal("5", panel.Player2Score.text);
    }

    // ---- rules and refusals

    [Fact]
    public void SearchAnswersNotFoundYourselfAlreadyAFriendAndWaitingForReply()
    {
        World.Ready();
        InMain();
        var friend = Peer("known");
        Befriend(friend);
        var asked = Peer("asked");
        // The request goes by notification instead of the find view, and asked.Next waits until
        // the peer got it, so the server has it pending before the searches start.
        ApplicationFacade.GetInstance().SendNotification(AddFriendsCommand.Name, new ApplyFriendRequest { friendId = asked.Id });
        asked.Next<ApplayPushResponse>();
        FindFriendView find = OpenFindFriend();

        // Four searches, each with the tip it must raise: a random nick nobody has, the player's
        // own name, a friend, and a player awaiting reply; each must leave the add button's sprite
        // disabled.
        foreach (var (input, tip) in new[]
        {
            ("nobody" + Guid.NewGuid().ToString("N"), "角色不存在!"),
            (UserInfos.GetInstance().playerName, "查询的是自己!"),
            (friend.Nick, "已经是好友!"),
            (asked.Nick, "正在等待对方确认，请不要重复申请！"),
        })
        {
            find.inputId.value = input;
            Click(find.findBtn.gameObject);
            Until(() => Tipped(tip));
            Assert.False(find.addBtn.GetComponent<UISprite>().enabled);
        }
    }

    [Fact]
    public void ARefusedRequestReachesTheAskerAndLeavesNoFriend()
    {
        World.Ready();
        InMain();
        var peer = Peer("refuse");
        var refused = Probe.Listen(GetMainViewNotification.RefuseApplyFriendRequest);
        ApplicationFacade.GetInstance().SendNotification(AddFriendsCommand.Name, new ApplyFriendRequest { friendId = peer.Id });
        // The request reaches the peer as a mail; replying with state 1 refuses it, where
        // Befriend's state 0 accepts.
        long mailId = peer.Next<NewMailResponse>().playerMailVO.mailId;
        Assert.Equal(1, peer.Ask<ApplyReplyResponse>(new ApplyReplyRequest { mailId = mailId, state = 1 }).replayState);
        Until(() => refused.Got.Count > 0);
        refused.Stop();
        // The asker hears of it through RefuseApplyFriendRequest carrying ReplayRepulseReponse
        // with the peer as reciverId.
        Assert.Equal(peer.Id, Assert.IsType<ReplayRepulseReponse>(refused.Got[0].Body).reciverId);
        Assert.Null(Friend(peer.Id));
    }

    [Fact]
    public void AFriendWhoDeletesYouLeavesYourList()
    {
        World.Ready();
        InMain();
        var peer = Peer("leave");
        Befriend(peer);
        var list = One<FriendsListControl>();
        Until(() => Row(list, peer.Id) != null);
        // Status 0 means the server deleted the friendship; the game must then drop him from
        // friendsList and from the rows.
        Assert.Equal(0, peer.Ask<DelFriendResponse>(new DelFriendRequest { friendId = WorldId }).status);
        Until(() => Friend(peer.Id) == null && Row(list, peer.Id) == null);
    }

    [Fact]
    public void APkRefusedForAStrangerOrForWantOfCornLeavesNoPkToShowAndBackReturnsToMain()
    {
        World.Ready();
        InMain();
        var peer = Peer("nopk");
        // Two rounds: a stranger is refused with PK_FRIENDS_NOT_EXIST; then, once befriended and
        // left with PkCost − 1 corn, the same peer is refused with PK_NO_MONEY.
        foreach (var (befriend, status) in new[] { (false, ResponseStatus.PK_FRIENDS_NOT_EXIST), (true, ResponseStatus.PK_NO_MONEY) })
        {
            if (befriend) Befriend(peer);
            var player = Stand.Server.GetPlayer(World.Device);
            int corn;
            // Corn is saved and, in the second round, set one short of PkCost; it is restored once
            // the answer is in so later steps see the original amount.
            lock (Stand.Server.Sync) { corn = player.corn; if (befriend) player.corn = Stand.Server.PkCost - 1; }
            // Primes PKContent as though the peer had been picked for a challenge, so the GameOver
            // screen sends the challenge without a run.
            PKContent.GetInstance().SetValue(true, peer.Id, peer.Nick, null);
            var answer = Probe.Listen(GetMainViewNotification.PK);
            FinishGameView finish = FinishScreen();
            Until(() => answer.Got.Count > 0);
            answer.Stop();
            lock (Stand.Server.Sync) player.corn = corn;
            Assert.Equal((short)status, ((StartPkResponse)answer.Got[0].Body).status);
            // The scene count taken before Back lets the wait below notice a new load; Back must
            // clear isPk, show no PK panel and enter Main.
            int entered = Scenes.Entered.Count;
            Click(finish.backBtn.gameObject);
            Assert.False(finish.isPk);
            Assert.Null(One<PK>());
            Until(() => Scenes.Entered.Count > entered);
            Assert.Equal("Main", Scenes.Entered.Last());
            // InMain is not called again between rounds, so Cleanup drops the GameOver view and PK
            // state before the next one.
            Cleanup();
        }
    }

    // ---- the second player, views and frames

    readonly System.Collections.Generic.List<FriendsPeer> peers = new System.Collections.Generic.List<FriendsPeer>();

    /// <summary>
    /// Kept in peers so Dispose closes every connection a test opened.
    /// </summary>
    FriendsPeer Peer(string tag)
    {
        var peer = new FriendsPeer(tag);
        peers.Add(peer);
        return peer;
    }

    public void Dispose()
    {
        Cleanup();
        foreach (FriendsPeer p in peers) p.Dispose();
    }

    /// <summary>
    /// The Main scene with its data (friends, mail, ranking), as the player enters it from LoginStart's
    /// button; its friend and ranking lists have started and none of the pop-ups these tests open is there.
    /// </summary>
    static void InMain()
    {
        // Pop-ups and PK state from a previous test go first; LoginStart is loaded only when
        // another scene is current.
        Cleanup();
        if (Application.loadedLevelName != "LoginStart") Application.LoadLevel("LoginStart");
        Until(() => One<GetMainView>() != null && ApplicationFacade.GetInstance().HasMediator(GetMainViewMediator.NAME));
        Click(One<GetMainView>().mainViewBtn.gameObject);
        Until(() => ApplicationFacade.GetInstance().HasMediator(FriendsListControlMediator.NAME)
            && ApplicationFacade.GetInstance().HasMediator(RangeListControlMediator.NAME));
    }

    /// <summary>Destroys the views these tests open (their mediators go with them) and drops the PK state.</summary>
    static void Cleanup()
    {
        // Concat<Component> widens the first sequence so views of different types join into one.
        foreach (Component c in All<FindFriendView>().Concat<Component>(All<SeePlayerInfoView>()).Concat(All<DeleteFriend>())
            .Concat(All<MailContentView>()).Concat(All<FinishGameView>()).Concat(All<PK>()))
        {
            UnityEngine.Object.Destroy(c.gameObject);
        }
        // Unity destroys objects at the end of a frame, so one frame runs before the PK state is
        // cleared and the next step begins.
        Host.Frame();
        PKContent.GetInstance().ClearAll();
    }

    static T One<T>() where T : Component { return All<T>().FirstOrDefault(); }

    static T[] All<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(); }

    /// <summary>Runs frames (the socket's answers are handed out in PublicGameObject.Update) until done.</summary>
    static void Until(Func<bool> done, int frames = 400)
    {
        // done is checked before each frame, for up to 400 frames with 1 ms sleeps so socket
        // answers have time; the final assertion calls done again, so a condition met on the last
        // frame still passes.
        for (int i = 0; i < frames && !done(); i++)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(done(), "timed out");
    }

    /// <summary>
    /// No frame runs; with no handler set yet this throws NullReferenceException, which is why
    /// several callers wait for onClick first.
    /// </summary>
    static void Click(GameObject go) { UIEventListener.Get(go).onClick(go); }

    /// <summary>The GameOver scene, as a run's end loads it; its Start (which registers the mediator) has run.</summary>
    static FinishGameView FinishScreen()
    {
        Application.LoadLevel("GameOver");
        Host.RunFrames(2);
        // One gives null if no FinishGameView came up.
        return One<FinishGameView>();
    }

    /// <summary>The add-friend button under the menu's friends tab opens the find-friend pop-up.</summary>
    static FindFriendView OpenFindFriend()
    {
        var add = One<AddFriendsView>();
        // The button's handler is attached on a later frame than the view appears.
        Until(() => UIEventListener.Get(add.addBtn.gameObject).onClick != null);
        Click(add.addBtn.gameObject);
        FindFriendView find = null;
        Until(() => (find = One<FindFriendView>()) != null && ApplicationFacade.GetInstance().HasMediator(FindFriendMediator.NAME));
        return find;
    }

    /// <summary>
    /// The menu's mail button opens the box (a fresh menu where one is left open); the mail's row on
    /// the friend tab (requests and challenges are friend mails) is read (MailTitleCommand) and shown.
    /// </summary>
    static MailContentView OpenMail(PlayerMailVO mail)
    {
        if (Application.loadedLevelName != "Main" || One<MailView>() != null) Application.LoadLevel("Main");
        Host.Frame();
        Click(One<MainStartGameControl>().mailBtn.gameObject);
        MailView box = null;
        Until(() => (box = One<MailView>()) != null && ApplicationFacade.GetInstance().HasMediator(MailMediator.NAME));
        Click(box.friendTab.gameObject);
        // First throws if the mail's row is missing; no frame runs after the tab click, so the
        // rows must already be in the grid.
        MailTitleView row = box.FriendGrid.GetComponentsInChildren<MailTitleView>().First(r => r.mailId == mail.mailId);
        Click(row.mailTitleBtn.gameObject);
        MailContentView content = null;
        Until(() => (content = One<MailContentView>()) != null && ApplicationFacade.GetInstance().HasMediator(MailContentMediator.NAME));
        return content;
    }

    /// <summary>The peer asks the world's player, who accepts the request mail (ApplyReplyCommand); both get NewFriendResponse.</summary>
    static void Befriend(FriendsPeer peer)
    {
        peer.Send(new ApplyFriendRequest { friendId = WorldId });
        PlayerMailVO mail = null;
        Until(() => (mail = MailFrom(peer, Asks)) != null);
        // state 0 accepts, sent as a notification rather than through the mail view.
        ApplicationFacade.GetInstance().SendNotification(ApplyReplyCommand.Name, new ApplyReplyRequest { mailId = mail.mailId, state = 0 });
        Until(() => Friend(peer.Id) != null);
        // Reads the peer's NewFriendResponse so later Next calls start after it.
        peer.Next<NewFriendResponse>();
    }

    /// <summary>The peer's mail in the box: a friend request (type 4 on the stand-in) or a challenge (type 2).</summary>
    static PlayerMailVO MailFrom(FriendsPeer peer, string what)
    {
        // Matches the exact title, the peer's nick followed by what, so other peers' mails and
        // other kinds of mail from him are passed over.
        return UserInfos.GetInstance().mailList.FirstOrDefault(m => m.title == peer.Nick + what);
    }

    static PlayerFriendVO Friend(long id)
    {
        return UserInfos.GetInstance().friendsList.FirstOrDefault(f => f.friendId == id);
    }

    static ShowFriendsView Row(FriendsListControl list, long friendId)
    {
        return list.Friend_Grid.GetComponentsInChildren<ShowFriendsView>().FirstOrDefault(r => r.friendID == friendId);
    }

    static bool Tipped(string text)
    {
        // A tip counts whether still queued in CommonMesgTips.msgList or already shown as a
        // MsgTipsItem, since the wait may catch either.
        return CommonMesgTips.msgList.Exists(m => m.msg == text) || All<MsgTipsItem>().Any(t => t.label.text == text);
    }
}

/// <summary>
/// A second player on his own TCP connection to the server stand-in: the frame layout of
/// NetworkSocket with the game's own message classes and Reflection, as the stand-in speaks it.
/// </summary>
sealed class FriendsPeer : IDisposable
{
    readonly TcpClient tcp;
    readonly NetworkStream stream;
    public readonly string Nick;
    public readonly long Id;

    public FriendsPeer(string tag)
    {
        // Eight hex digits of a new GUID after the tag give each peer a fresh account name.
        Nick = tag + Guid.NewGuid().ToString("N").Substring(0, 8);
        // With ReceiveTimeout 5000 a Next waiting for a message that never comes throws after
        // about five seconds instead of hanging the test.
        tcp = new TcpClient("127.0.0.1", Stand.Server.TcpPort) { ReceiveTimeout = 5000 };
        stream = tcp.GetStream();
        // Login, then LoginRandom for the player id under this nickname, then PlayerLoginReq with
        // that id, each answered before the next is sent.
        Ask<LoginRes>(new Login { userName = Nick, userPwd = "x" });
        Id = Ask<LoginRandomRes>(new LoginRandom { nickName = Nick }).playerId;
        Ask<PlayerLoginRes>(new PlayerLoginReq { playerId = Id });
    }

    /// <summary>flag, length, module, cmd, hash, then the members (Reflection puts module and cmd last: cut).</summary>
    public void Send(RequestVO request)
    {
        byte[] body = Reflection.PackageToClass(request);
        var frame = new BinaryWriter(new MemoryStream());
        frame.Write(SocketConstant.HEADER_FLAG);
        // The length is the body without its last KEY_LEN bytes, plus SKIP_BYTES_LEN; the same
        // KEY_LEN bytes are left off the body written below.
        frame.Write(body.Length - SocketConstant.KEY_LEN + SocketConstant.SKIP_BYTES_LEN);
        frame.Write(request.module);
        frame.Write(request.cmd);
        // The hash field is written as the int 0.
        frame.Write(0);
        frame.Write(body, 0, body.Length - SocketConstant.KEY_LEN);
        stream.Write(((MemoryStream)frame.BaseStream).ToArray());
    }

    /// <summary>The next message of type T with its frame's status; messages of other types are passed over.</summary>
    public T Next<T>() where T : ResponseVo, new()
    {
        // Frames of other types are read and discarded, so a push arriving before the awaited one
        // is lost to later Next calls; tests must ask in arrival order or not need the skipped
        // messages.
        string key = new T().GetKey();
        var reader = new BinaryReader(stream);
        while (true)
        {
            reader.ReadInt32();
            int length = reader.ReadInt32();
            byte module = reader.ReadByte(), cmd = reader.ReadByte();
            short status = reader.ReadInt16();
            // length counts module, cmd and status (1 + 1 + 2 bytes) plus the body, so a length of
            // 20 leaves 16 body bytes.
            byte[] body = reader.ReadBytes(length - 4);
            // Module and cmd joined by an underscore, so module 3 with cmd 7 gives "3_7"; it
            // matches only when T's GetKey is built the same way.
            if (module + "_" + cmd != key) continue;
            var message = (T)Reflection.ReadObject(typeof(T), new BinaryReader(new MemoryStream(body)));
            // The status travels in the header, not the body, so it is copied onto the message
            // here.
            message.status = status;
            return message;
        }
    }

    public T Ask<T>(RequestVO request) where T : ResponseVo, new()
    {
        Send(request);
        return Next<T>();
    }

    public void Dispose() { tcp.Close(); }
}
