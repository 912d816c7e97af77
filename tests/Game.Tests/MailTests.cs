using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Mail jobs: the box (MailView -> MailMediator), reading (MailTitleCommand), claiming one gift
/// (MailContentCommand), claiming all (MailCommand), deleting (MailDeleteCommand) through MailProxy,
/// and the new-mail / deleted-mail pushes through PublicProxy, against the server stand-in.
/// </summary>
public class MailTests
{
    // The box comes with the main menu's data, which LoginStart's button asks for (GetMainViewMediator).
    static void MailReady()
    {
        World.Ready();
        // A non-null mailList means the main view data came in an earlier test, so the button
        // click is skipped.
        if (UserInfos.GetInstance().mailList != null) return;
        GetMainView start = UnityEngine.Object.FindObjectsOfType<GetMainView>().FirstOrDefault();
        // With no GetMainView in the scene, World.LoginAgain brings one back so its button can be
        // clicked.
        if (start == null)
        {
            World.LoginAgain();
            start = UnityEngine.Object.FindObjectsOfType<GetMainView>().First();
        }
        MailClick(start.mainViewBtn.gameObject);
        Assert.True(Host.RunUntil(() => UserInfos.GetInstance().mailList != null, 300), "no main view data");
    }

    static void MailClick(GameObject go)
    {
        // Calls the listener's onClick delegate directly, with the object as the sender, as a
        // click on it would.
        UIEventListener.Get(go).onClick(go);
    }

    // A mail the server puts in the world player's box; its NewMailResponse push reaches the list.
    static long MailDeliver(byte listType, byte contentType, string description, params PropVO[] items)
    {
        // The list type picks the tab: 0 shows in SystemGrid and 1 in FriendGrid in these tests.
        // The description becomes the mail's body text, and the title is "title " plus it.
        long id = Stand.Server.SendMail(World.Device, listType, contentType, "title " + description, description, items);
        // Waiting for the id in the client's list makes sure the push arrived before the test goes
        // on.
        Assert.True(Host.RunUntil(() => UserInfos.GetInstance().mailList.Any(m => m.mailId == id), 200), "no new-mail push");
        return id;
    }

    static PropVO MailItem(int propId, int count)
    {
        // In the claim tests, propId 1 is paid out as corn and 2 as diamonds.
        PropVO vo = new PropVO();
        vo.propId = propId;
        vo.count = count;
        return vo;
    }

    // The box as the player opens it: the Main scene's mail button (MainStartGameControl.mailHandler).
    static MailView MailOpen()
    {
        // A fresh menu where a failed test left a box or a mail open.
        if (Application.loadedLevelName != "Main" || UnityEngine.Object.FindObjectsOfType<MailView>().Length + UnityEngine.Object.FindObjectsOfType<MailContentView>().Length > 0)
        {
            // Reloads the menu unless Main is loaded with no box or mail panel still open.
            Application.LoadLevel("Main");
        }
        Host.RunFrames(2);
        MailClick(UnityEngine.Object.FindObjectsOfType<MainStartGameControl>().First().mailBtn.gameObject);
        MailView view = null;
        // The view and the registered MailMediator may appear on different frames, so both are
        // awaited together.
        Assert.True(Host.RunUntil(() => (view = UnityEngine.Object.FindObjectsOfType<MailView>().FirstOrDefault()) != null && ApplicationFacade.GetInstance().HasMediator(MailMediator.NAME), 5));
        // The mediator must hold this very view, not one left from an earlier box.
        Assert.Same(view, ApplicationFacade.GetInstance().RetrieveMediator(MailMediator.NAME).ViewComponent);
        return view;
    }

    static void MailClose(MailView view)
    {
        MailClick(view.CloseBtn.gameObject);
        Host.RunFrames(2);
    }

    static MailTitleView MailRow(GameObject grid, long mailId)
    {
        // Null means the row is gone, which the claim and delete tests rely on.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            MailTitleView row = grid.transform.GetChild(i).GetComponent<MailTitleView>();
            if (row.mailId == mailId) return row;
        }
        return null;
    }

    // Clicks the row and waits for the content panel MailMediator opens from the MailInfoResponse.
    static MailContentView MailRead(GameObject grid, long mailId)
    {
        MailClick(MailRow(grid, mailId).mailTitleBtn.gameObject);
        MailContentView content = null;
        // Matching on mailId keeps a panel for another mail from being taken.
        Assert.True(Host.RunUntil(() => (content = UnityEngine.Object.FindObjectsOfType<MailContentView>().FirstOrDefault(c => c.mailId == mailId)) != null, 200), "no mail content");
        Host.RunFrames(1);
        return content;
    }

    static Server.Player MailPlayer()
    {
        return Stand.Server.GetPlayer(World.Device);
    }

    [Fact]
    public void ReadingAMailShowsItsTextAndMarksItRead()
    {
        MailReady();
        long id = MailDeliver(0, 0, "read me");
        MailView view = MailOpen();
        // readStatus 0 is unread: the notRead marker is shown, and the system tab's red point is
        // on.
        Assert.Equal(0, MailRow(view.SystemGrid, id).readStatus);
        Assert.True(MailRow(view.SystemGrid, id).notRead.gameObject.activeSelf);
        Assert.False(MailRow(view.SystemGrid, id).read.gameObject.activeSelf);
        Assert.True(view.SystemRedPoint.enabled);

        MailContentView content = MailRead(view.SystemGrid, id);
        Assert.Equal("read me", content.content.text);
        // Reading sets readStatus to 1 in three places: the client's list, the row, and the
        // server's record.
        Assert.Equal(1, UserInfos.GetInstance().mailList.Single(m => m.mailId == id).readStatus);
        Assert.Equal(1, MailRow(view.SystemGrid, id).readStatus);
        Assert.True(MailRow(view.SystemGrid, id).read.gameObject.activeSelf);
        Assert.False(MailRow(view.SystemGrid, id).notRead.gameObject.activeSelf);
        lock (Stand.Server.Sync) Assert.Equal(1, MailPlayer().mails.Single(m => m.mailId == id).readStatus);

        MailClick(content.closeBtn.gameObject);
        Host.RunFrames(2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<MailContentView>());
        MailClose(view);
    }

    [Fact]
    public void ClaimingAGiftGivesItsCornAndRemovesTheMail()
    {
        MailReady();
        long id = MailDeliver(0, 1, "a gift", MailItem(1, 100));
        int corn;
        // Corn is read before the claim, so the check holds whatever earlier tests gave the
        // player.
        lock (Stand.Server.Sync) corn = MailPlayer().corn;
        MailView view = MailOpen();
        MailContentView content = MailRead(view.SystemGrid, id);
        Assert.True(content.gift.transform.FindChild("GiftTitle").GetComponent<UILabel>().enabled);
        // The gift's count is shown as X followed by the number, so 100 corn reads X100.
        Assert.Equal("X100", content.grid.GetComponentInChildren<AwardIcon>().num.text);

        MailClick(content.confirmBtn.gameObject);
        // Claiming removes the mail from the client's list. After that, the panel closes and the
        // row goes away.
        Assert.True(Host.RunUntil(() => !UserInfos.GetInstance().mailList.Any(m => m.mailId == id), 200), "the mail stays");
        Host.RunFrames(2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<MailContentView>());
        Assert.Null(MailRow(view.SystemGrid, id));
        lock (Stand.Server.Sync)
        {
            // The server and the client both show the old balance plus the gift's 100.
            Assert.Equal(corn + 100, MailPlayer().corn);
            Assert.DoesNotContain(MailPlayer().mails, m => m.mailId == id);
        }
        Assert.Equal(corn + 100, UserInfos.GetInstance().cornNum);
        MailClose(view);
    }

    [Fact]
    public void ClaimingAGiftTwiceGivesItOnce()
    {
        MailReady();
        long id = MailDeliver(0, 1, "tap twice", MailItem(2, 5));
        int diamonds;
        lock (Stand.Server.Sync) diamonds = MailPlayer().diamonds;
        MailView view = MailOpen();
        MailContentView content = MailRead(view.SystemGrid, id);

        // Two clicks before any reply: the diamonds must rise by 5, not 10.
        MailClick(content.confirmBtn.gameObject);
        MailClick(content.confirmBtn.gameObject);
        Assert.True(Host.RunUntil(() => !UserInfos.GetInstance().mailList.Any(m => m.mailId == id), 200), "the mail stays");
        // Extra frames let a second reply arrive, if one came, before the balances are checked.
        Host.RunFrames(10);
        lock (Stand.Server.Sync) Assert.Equal(diamonds + 5, MailPlayer().diamonds);
        Assert.Equal(diamonds + 5, UserInfos.GetInstance().diamondNum);
        MailClose(view);
    }

    [Fact]
    public void ClaimAllTakesTheFriendGiftsAndLeavesTheSystemMails()
    {
        MailReady();
        // Two friend mails (list type 1) and one system mail (list type 0), all carrying gifts.
        long first = MailDeliver(1, 1, "friend corn", MailItem(1, 30));
        long second = MailDeliver(1, 1, "friend diamonds", MailItem(2, 2));
        long system = MailDeliver(0, 1, "system corn", MailItem(1, 40));
        int corn, diamonds;
        lock (Stand.Server.Sync) { corn = MailPlayer().corn; diamonds = MailPlayer().diamonds; }
        MailView view = MailOpen();
        // The accept-all button is checked on the friend tab.
        MailClick(view.friendTab.gameObject);
        Assert.True(view.FriendAcceptBtn.gameObject.activeSelf);

        // Claim-all takes only the friend mails: 30 corn and 2 diamonds. The system mail with 40
        // corn stays on both sides.
        MailClick(view.FriendAcceptBtn.gameObject);
        Assert.True(Host.RunUntil(() => !UserInfos.GetInstance().mailList.Any(m => m.mailId == first || m.mailId == second), 200), "the friend mails stay");
        Assert.Null(MailRow(view.FriendGrid, first));
        Assert.Null(MailRow(view.FriendGrid, second));
        Assert.Contains(UserInfos.GetInstance().mailList, m => m.mailId == system);
        lock (Stand.Server.Sync)
        {
            Assert.Equal(corn + 30, MailPlayer().corn);
            Assert.Equal(diamonds + 2, MailPlayer().diamonds);
            Assert.Contains(MailPlayer().mails, m => m.mailId == system);
        }
        // The client's corn is polled rather than read at once, because it is only checked after
        // the mail list changed.
        Assert.True(Host.RunUntil(() => UserInfos.GetInstance().cornNum == corn + 30, 50));
        // The tip joins both rewards in one line: corn +30 and diamonds +2.
        Assert.True(Host.RunUntil(() => UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Any(t => t.label.text == "领取成功!玉米+30、钻石+2"), 50), "no claim tip");
        MailClose(view);
    }

    [Fact]
    public void ConfirmingANoticeDeletesIt()
    {
        MailReady();
        // Content type 7 with no items is shown as a PK-result notice.
        long id = MailDeliver(0, 7, "a notice");
        MailView view = MailOpen();
        MailContentView content = MailRead(view.SystemGrid, id);
        // The PK-result notice is shown with its confirm button.
        Assert.Equal("PK结果", content.mailTitle.spriteName);
        Assert.Equal("a notice", content.content.text);
        // activeInHierarchy also needs the button's parents to be active, not just the button.
        Assert.True(content.confirmBtn.gameObject.activeInHierarchy);

        MailClick(content.confirmBtn.gameObject);
        Assert.True(Host.RunUntil(() => !UserInfos.GetInstance().mailList.Any(m => m.mailId == id), 200), "the mail stays");
        Assert.Null(MailRow(view.SystemGrid, id));
        lock (Stand.Server.Sync) Assert.DoesNotContain(MailPlayer().mails, m => m.mailId == id);
        MailClose(view);
    }

    [Fact]
    public void NewAndExpiredMailsArePushedToTheBox()
    {
        MailReady();
        MailView view = MailOpen();
        // The probe records every ShowMailRedPoints notification sent while the mail arrives, so
        // the test can check one carried the NewMailResponse.
        Probe probe = Probe.Listen(GetMainViewNotification.ShowMailRedPoints);
        long id = MailDeliver(1, 0, "pushed");
        probe.Stop();
        // The new mail goes to the front of the client's list.
        Assert.Equal(id, UserInfos.GetInstance().mailList[0].mailId);
        Assert.Contains(probe.Got, n => n.Body is NewMailResponse);

        MailClick(view.friendTab.gameObject);
        Assert.NotNull(MailRow(view.FriendGrid, id));
        Assert.Null(MailRow(view.SystemGrid, id));

        // The server drops an old mail on its own and says so.
        lock (Stand.Server.Sync) MailPlayer().mails.RemoveAll(m => m.mailId == id);
        // The push lists the ids to drop, and the client then removes both the row and the list
        // entry.
        DelMailResponse expired = new DelMailResponse();
        expired.mailIdList = new System.Collections.Generic.List<long> { id };
        Assert.True(Stand.Server.Push(World.Device, expired));
        Assert.True(Host.RunUntil(() => MailRow(view.FriendGrid, id) == null, 200), "the row stays");
        Assert.DoesNotContain(UserInfos.GetInstance().mailList, m => m.mailId == id);
        MailClose(view);
    }
}
