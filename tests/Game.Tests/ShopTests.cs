/*
 * Drives the main menu's corn, diamond, equipment and buff shops end to end against the in-process
 * server. Each test opens Main through ShopMenu with chosen corn and diamonds on both the server's
 * player and the client's UserInfos, clicks the real buttons, waits frames until either side
 * reaches the expected state, and calls Close in a finally block. ShopMenu snapshots the player's
 * money, equipped ids, props and buffs into the static shopKept, and Close writes that snapshot
 * back, so Close is only valid after a ShopMenu. Server state is always read and written under
 * Stand.Server.Sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// All tests share one static snapshot, so a second ShopMenu before a Close would overwrite the
/// first snapshot.
/// </summary>
public class ShopTests
{
    // The Main scene's menu as the player enters it from the start screen (GetMainView's button),
    // the player's money set on both sides.
    static GameObject ShopMenu(int corn, int diamonds)
    {
        World.Ready();
        // The login path runs only when another scene is loaded; an already open Main scene is
        // reused as it stands.
        if (Application.loadedLevelName != "Main")
        {
            Application.LoadLevel("LoginStart");
            Host.RunFrames(2);
            // Indexing [0] throws when the start screen shows no GetMainView after the two frames.
            GetMainView start = UnityEngine.Object.FindObjectsOfType<GetMainView>()[0];
            Click(start.mainViewBtn);
            Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300), "the main menu did not open");
            // Two more frames after the switch, so the new scene's components have run before the
            // player is read.
            Host.RunFrames(2);
        }
        UserInfos u = UserInfos.GetInstance();
        // The snapshot and the new money happen under one lock, so the server cannot change the
        // player in between.
        lock (Stand.Server.Sync)
        {
            Server.Player p = Stand.Server.GetPlayer(World.Device);
            // Props are copied field by field through ShopCopy and the buffs into a new
            // dictionary, so purchases that change the live objects leave the snapshot as it was.
            shopKept = new ShopKept
            {
                money = new[] { p.corn, p.diamonds, u.cornNum, u.diamondNum },
                ids = new[] { u.driverNowPropId, u.carNowPropId, u.wheelNowPropId, u.hasBuyedPropId },
                serverProps = p.props.Values.Select(ShopCopy).ToList(),
                clientProps = u.tempPlayerPropVO.Select(ShopCopy).ToList(),
                buffs = new Dictionary<int, int>(u.buffDictId),
            };
            // The same money goes to the server here and to the client below, so both sides agree
            // when a price is checked.
            p.corn = corn;
            p.diamonds = diamonds;
        }
        UserInfos.GetInstance().cornNum = corn;
        UserInfos.GetInstance().diamondNum = diamonds;
        // The returned GameObject is what Sale and Equipment expect; indexing throws when the menu
        // has no MainStartGameControl.
        return UnityEngine.Object.FindObjectsOfType<MainStartGameControl>()[0].gameObject;
    }

    // What ShopMenu found of the World player: its money and its owned and equipped props (buffs
    // included) on both sides, which Close puts back for the tests that follow.
    class ShopKept
    {
        /// <summary>
        /// money holds server corn, server diamonds, client corn, client diamonds; ids holds
        /// driver, car, wheel and hasBuyedPropId; Close reads both by these indexes.
        /// </summary>
        public int[] money, ids;
        public List<PlayerPropVO> serverProps, clientProps;
        public Dictionary<int, int> buffs;
    }

    /// <summary>
    /// Null until the first ShopMenu; Close dereferences it.
    /// </summary>
    static ShopKept shopKept;

    static PlayerPropVO ShopCopy(PlayerPropVO vo)
    {
        // Only propId, count, isEquiped and grade are carried over; any other field of the copy
        // keeps its default.
        return new PlayerPropVO { propId = vo.propId, count = vo.count, isEquiped = vo.isEquiped, grade = vo.grade };
    }

    // Back to the start screen, as the main menu's back button goes: the scene's views and pop-ups go,
    // and the player is as ShopMenu found it.
    static void Close()
    {
        Application.LoadLevel("LoginStart");
        // Exactly one GetMainView must appear within 100 frames; none or several fail with the
        // message.
        Assert.True(Host.RunUntil(() => UnityEngine.Object.FindObjectsOfType<GetMainView>().Length == 1, 100), "the start screen did not open");
        Host.RunFrames(2);
        UserInfos u = UserInfos.GetInstance();
        lock (Stand.Server.Sync)
        {
            Server.Player p = Stand.Server.GetPlayer(World.Device);
            p.corn = shopKept.money[0];
            p.diamonds = shopKept.money[1];
            // Clearing before refilling drops props bought during the test; each entry is a fresh
            // copy so the snapshot stays reusable.
            p.props.Clear();
            foreach (PlayerPropVO vo in shopKept.serverProps) p.props[vo.propId] = ShopCopy(vo);
        }
        u.cornNum = shopKept.money[2];
        u.diamondNum = shopKept.money[3];
        u.driverNowPropId = shopKept.ids[0];
        u.carNowPropId = shopKept.ids[1];
        u.wheelNowPropId = shopKept.ids[2];
        u.hasBuyedPropId = shopKept.ids[3];
        // The client list is replaced by fresh copies, not merged, so client-side purchases vanish
        // too.
        u.tempPlayerPropVO = shopKept.clientProps.Select(ShopCopy).ToList();
        // The dictionary is emptied and refilled in place, so UserInfos keeps the same dictionary
        // object.
        u.buffDictId.Clear();
        foreach (KeyValuePair<int, int> buff in shopKept.buffs) u.buffDictId.Add(buff.Key, buff.Value);
    }

    // The corn/diamond pop-up of the main menu (MainStartGameControl's Corn_Diamond_Sale), as the
    // menu's diamond button opens it.
    static CornDiamondPopWindow Sale(GameObject menu)
    {
        MainStartGameControl control = menu.GetComponent<MainStartGameControl>();
        Click(control.buyDiamondBtn);
        Host.RunFrames(2);
        // The pop-up is taken from the control's Corn_Diamond_Sale field after two frames, not
        // searched for in the scene.
        return control.Corn_Diamond_Sale.GetComponent<CornDiamondPopWindow>();
    }

    static void Click(Component button)
    {
        // Calls the NGUI onClick delegate directly, with no raycast or collider involved; a button
        // with no handler throws.
        UIEventListener.Get(button.gameObject).onClick(button.gameObject);
    }

    static T Shown<T>() where T : Component
    {
        // Two frames first, then exactly one instance; a pop-up opened twice fails as, for
        // example, "BuyWarningTipsView shown 2 times".
        Host.RunFrames(2);
        T[] found = UnityEngine.Object.FindObjectsOfType<T>();
        Assert.True(found.Length == 1, typeof(T).Name + " shown " + found.Length + " times");
        return found[0];
    }

    static bool Told(string text)
    {
        // Matches the exact label text of any tip item currently in the scene.
        return UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Any(t => t.label.text == text);
    }

    static int ServerDiamonds()
    {
        lock (Stand.Server.Sync) return Stand.Server.GetPlayer(World.Device).diamonds;
    }

    [Fact]
    public void BuyingCornCostsTheConfiguredDiamondsAndTooFewDiamondsAreRefused()
    {
        // 500 corn and 20 diamonds on both sides.
        GameObject menu = ShopMenu(500, 20);
        try
        {
            BuyCornView pack = Sale(menu).CornGrid.GetComponentsInChildren<BuyCornView>()[0];
            Click(pack.buyCornBtn);
            Click(Shown<BuyWarningTipsView>().Yes);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().cornNum == 1500, 300), "the corn did not arrive");
            // The first pack took 500 to 1500 corn and 20 to 10 diamonds, so it costs 10 diamonds
            // for 1000 corn.
            Assert.Equal(10, UserInfos.GetInstance().diamondNum);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<BuyWarningTipsView>());

            // 1002 costs 20 diamonds; 10 are left: the server refuses (208) and the player is told.
            pack = pack.transform.parent.GetComponentsInChildren<BuyCornView>()[1];
            // The second row is looked up among the first pack's siblings in the same grid.
            Click(pack.buyCornBtn);
            Click(Shown<BuyWarningTipsView>().Yes);
            Assert.True(Host.RunUntil(() => Told("钻石数量不够，请充值"), 300), "no refusal shown");
            Assert.Equal(1500, UserInfos.GetInstance().cornNum);
            // The server still holds 10, so the refused purchase took nothing on either side.
            Assert.Equal(10, ServerDiamonds());
        }
        finally
        {
            // Runs even when an assert fails, so the next test starts from the snapshot.
            Close();
        }
    }

    // The diamond pack 2001 (10 diamonds for 1 RMB) through the pay window's WeChat button.
    static PayUIView PayForTenDiamonds(CornDiamondPopWindow sale)
    {
        BuyDiamondView pack = sale.DiamondGrid.GetComponentsInChildren<BuyDiamondView>()[0];
        Click(pack.buyDiamondBtn);
        PayUIView pay = Shown<PayUIView>();
        // Returns right after the WeChat click; how the order gets paid is left to the caller.
        Click(pay.weChatPay);
        return pay;
    }

    // The order exists once the server has the request: the player pays it before the device's SDK answers.
    static void PayTheNewOrder(string before)
    {
        // Polls real time, 5 ms at a time, for up to 5 seconds until the server's last trade
        // number differs from the one read before the click.
        DateTime end = DateTime.UtcNow.AddSeconds(5);
        while (Stand.Server.LastTradeNo == before && DateTime.UtcNow < end) System.Threading.Thread.Sleep(5);
        // MarkPaid's result is asserted, so a trade number the server does not accept fails as "no
        // order".
        Assert.True(Stand.Server.MarkPaid(Stand.Server.LastTradeNo), "no order");
    }

    [Fact]
    public void BuyingDiamondsAddsThemOnceTheOrderIsPaidAndTheTradeCheckSaysSo()
    {
        GameObject menu = ShopMenu(500, 20);
        try
        {
            // Read before the click so PayTheNewOrder can tell the new order from any earlier one.
            string before = Stand.Server.LastTradeNo;
            PayUIView pay = PayForTenDiamonds(Sale(menu));
            PayTheNewOrder(before);
            // 20 diamonds plus the pack's 10 gives the 30 waited for.
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().diamondNum == 30, 300), "the diamonds did not arrive");
            Assert.Equal(30, ServerDiamonds());
            // Unity's overloaded == makes a destroyed component equal null, so this checks the
            // window was destroyed.
            Assert.True(pay == null, "the pay window stayed open");
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void OnACarrierPlatformTheCarrierPayWindowBuysTheDiamonds()
    {
        GameObject menu = ShopMenu(500, 20);
        PlatformUserInfos platform = PlatformUserInfos.GetInstance();
        // The previous platform type is kept for the finally block.
        int type = platform.currentPlatformType;
        try
        {
            // As after the carrier SDK login (ChinaMobileLogin.SDKLoginCallBack).
            platform.currentPlatformType = BaseSDKPlatform.SDK_TYPE_CHINAMOBLIE;
            platform.isPlatformLogin = true;
            platform.platformType = CNString2.ChinaMobile;
            string before = Stand.Server.LastTradeNo;
            BuyDiamondView pack = Sale(menu).DiamondGrid.GetComponentsInChildren<BuyDiamondView>()[0];
            Click(pack.buyDiamondBtn);
            ChinaMobilePayView pay = Shown<ChinaMobilePayView>();
            Click(pay.messagePay);
            PayTheNewOrder(before);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().diamondNum == 30, 300), "the diamonds did not arrive");
            // The recorded Android calls must include gotoPay with "2001" as its first argument.
            Assert.True(AndroidJavaObject.Calls.Any(c => c.member == "gotoPay" && (string)c.args[0] == "2001"), "no carrier pay call");
            Assert.True(pay == null, "the pay window stayed open");
        }
        finally
        {
            platform.currentPlatformType = type;
            platform.isPlatformLogin = false;
            platform.platformType = null;
            // A device keeps its platform: the carrier SDK goes with the platform, as its pay window's close does.
            SDKPlatformFactory.GetInstance().platformType = BaseSDKPlatform.SDK_TYPE_INIT;
            // Unity's Destroy takes effect at the end of the frame; Close's scene load follows.
            UnityEngine.Object.Destroy(SDKPlatformFactory.GetInstance().GetComponent<ChinaMobileSDKPlatform>());
            Close();
        }
    }

    [Fact]
    public void AnUnpaidOrderAddsNothingEvenWhenTheDeviceClaimsPayment()
    {
        GameObject menu = ShopMenu(500, 20);
        // Both hooks are saved so the finally block can put them back.
        Action<AndroidJavaObject.Record> device = Host.AndroidCall;
        Action<string> log = Stand.Server.Log;
        try
        {
            // The device's pay SDK answers not paid: the player is told, no diamonds.
            CornDiamondPopWindow sale = Sale(menu);
            PayForTenDiamonds(sale);
            Assert.True(Host.RunUntil(() => Told(CNString2.PayFailure), 100), "no failure shown");
            Assert.Equal(20, UserInfos.GetInstance().diamondNum);
            UnityEngine.Object.Destroy(Shown<PayUIView>().gameObject);
            // Waiting for the first failure tip to go makes the later Told checks see only the
            // second attempt's tips.
            Assert.True(Host.RunUntil(() => !Told(CNString2.PayFailure), 100));

            // A device that reports success for an order nobody paid: the trade check answers not
            // paid seven times, the player is told the top-up failed, and nothing is added.
            Host.AndroidCall = call =>
            {
                // Any weixinpay call is answered at once with a "true" pay callback, though the
                // server never marks the order paid.
                if (call.member == "weixinpay") SDKPlatformFactory.GetInstance().gameObject.SendMessage("SDKPayCallBack", "true");
            };
            int checks = 0;
            // Counts server log lines checking the current order; Interlocked keeps the count
            // exact if Log runs on another thread.
            Stand.Server.Log = line => { if (line.Contains("checkTrade?orderNo=" + Stand.Server.LastTradeNo)) System.Threading.Interlocked.Increment(ref checks); };
            PayForTenDiamonds(sale);
            Assert.True(Host.RunUntil(() => Told(CNString2.WaitingValidate), 100), "no validation started");
            Assert.True(Host.RunUntil(() => Told("充值失败!"), 400), "no failure shown");
            // Sixty more frames, so a late trade check would still be counted before the count of
            // seven is asserted.
            Host.RunFrames(60);
            Assert.Equal(7, checks);
            Assert.Equal(20, UserInfos.GetInstance().diamondNum);
            Assert.Equal(20, ServerDiamonds());
            Assert.False(PlatformUserInfos.GetInstance().isTest);
        }
        finally
        {
            Host.AndroidCall = device;
            Stand.Server.Log = log;
            Close();
        }
    }

    // The equipment panel as MainStartGameControl opens it (the driver, car or wheel button), with
    // the equipped items the main menu read from GetMainView.
    static PlayerEquipmentView Equipment(GameObject menu, int type)
    {
        // Before the panel opens, each equipped prop sets the current id by its type: 1 driver, 2
        // car, 3 wheel; other types are skipped.
        foreach (PlayerPropVO vo in UserInfos.GetInstance().tempPlayerPropVO)
        {
            if (vo.isEquiped != 1) continue;
            switch (NewPropParseXML.GetPropById(vo.propId).propType)
            {
                case 1: UserInfos.GetInstance().driverNowPropId = vo.propId; break;
                case 2: UserInfos.GetInstance().carNowPropId = vo.propId; break;
                case 3: UserInfos.GetInstance().wheelNowPropId = vo.propId; break;
            }
        }
        // The panel is instantiated under the menu from its prefab, and Start2 receives the tab
        // type; 4 opens the buff tab in the buff panel test.
        PlayerEquipmentView view = NGUITools.AddChild(menu, ResManager.Load("Prefab/Main/Equipment/Player")).GetComponent<PlayerEquipmentView>();
        view.Start2(type);
        Host.RunFrames(2);
        return view;
    }

    static ClickEquipmentItem Row(PlayerEquipmentView view, int propId)
    {
        // Single throws unless exactly one row carries that id.
        return view.Grid.GetComponentsInChildren<ClickEquipmentItem>().Single(r => r.itemId == propId);
    }

    static PlayerPropVO ServerProp(int propId)
    {
        lock (Stand.Server.Sync)
        {
            PlayerPropVO vo;
            // Null when the server's player does not own the prop.
            return Stand.Server.GetPlayer(World.Device).props.TryGetValue(propId, out vo) ? vo : null;
        }
    }

    static int Count(int propId)
    {
        PlayerPropVO vo = ServerProp(propId);
        // A prop the server lacks counts as 0.
        return vo == null ? 0 : vo.count;
    }

    [Fact]
    public void BuyingADriverUnlocksItForItsPriceAndClosingThePanelEquipsItAndTooFewDiamondsAreRefused()
    {
        // 7000 corn covers the 2000 corn driver; 20 diamonds fall short of the 50 diamond one.
        GameObject menu = ShopMenu(7000, 20);
        try
        {
            PlayerEquipmentView view = Equipment(menu, 1);
            // 10004 costs 50 diamonds: the panel offers the top-up instead of the purchase.
            Click(Row(view, 10004).propName);
            Click(view.buyBtn);
            Assert.Equal("[b]钻石不足，是否需要更多钻石？[-]", Shown<MoneyIsNotEnough>().content.text);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<ConfirmBuyView>());

            // 10002 costs 2000 corn.
            Click(Row(view, 10002).propName);
            Click(view.buyBtn);
            Click(Shown<ConfirmBuyView>().yes);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().buyedProp(10002), 300), "the driver was not bought");
            Assert.True(Host.RunUntil(() => Told("购买成功！角色司机2已解锁。"), 10), "no success shown");
            // 7000 minus the driver's 2000 corn leaves 5000.
            Assert.Equal(5000, UserInfos.GetInstance().cornNum);
            Assert.Equal(20, ServerDiamonds());
            Assert.False(Row(view, 10002).isBuyed);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<ConfirmBuyView>());

            // Closing the panel equips the previewed driver (HandleProp0 3_1).
            Click(view.closeBtn);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().hasBuyedPropId == 10002, 300), "the driver was not equipped");
            // The server equips the new driver and unequips the default 10001.
            Assert.Equal(1, ServerProp(10002).isEquiped);
            Assert.Equal(0, ServerProp(10001).isEquiped);
            // The menu's cache marks what the server marks: the new driver alone among the
            // drivers, and the car and wheel stay equipped.
            foreach (PlayerPropVO vo in UserInfos.GetInstance().tempPlayerPropVO.FindAll(p => NewPropParseXML.GetPropById(p.propId).propType <= 3))
            {
                Assert.Equal(ServerProp(vo.propId).isEquiped, vo.isEquiped);
            }
        }
        finally
        {
            Close();
        }
    }

    static ShopListView ShopRow(LoadShopList shop, int propId)
    {
        return shop.Grid.GetComponentsInChildren<ShopListView>().Single(r => r.propId == propId);
    }

    [Fact]
    public void BuyingABuffInTheShopEquipsItAndTooLittleCornIsRefused()
    {
        ShopMenu(1000, 20);
        try
        {
            int had = Count(40001), had2 = Count(40002);
            // The main menu's buff shop (a scene object of Main holding the row grid).
            LoadShopList shop = Shown<LoadShopList>();
            // The shown owned count is read before buying; int.Parse throws if the label is not a
            // number.
            int shown = int.Parse(ShopRow(shop, 40001).countLabel.text);
            Click(ShopRow(shop, 40001).buyBtn);
            Assert.True(Host.RunUntil(() => Told("购买成功，小车发光+1！"), 300), "the buff was not bought and equipped");
            // 1000 corn minus 500 leaves 500, so 40001 costs 500 corn.
            Assert.Equal(500, UserInfos.GetInstance().cornNum);
            Assert.Equal(had + 1, Count(40001));
            Assert.Equal(1, ServerProp(40001).isEquiped);
            Assert.Equal((shown + 1).ToString(), ShopRow(shop, 40001).countLabel.text);

            // 500 corn left for a 500 corn buff: the shop offers more corn instead.
            Click(ShopRow(shop, 40002).buyBtn);
            Assert.Equal("[b]玉米不足，是否需要更多玉米？[-]", Shown<MoneyIsNotEnough>().content.text);
            // Ten frames let any purchase that went out reach the server before the count is
            // compared.
            Host.RunFrames(10);
            Assert.Equal(had2, Count(40002));
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void TheBuffPanelBuysTheCountThePlayerTypes()
    {
        GameObject menu = ShopMenu(3000, 20);
        try
        {
            int had = Count(40001);
            TempValue.GetInstance().clickInBuffTimes = 1;
            PlayerEquipmentView view = Equipment(menu, 4);
            // Text that isn't a number is told and leaves no confirm window.
            view.isInput.GetComponent<UIInput>().value = "two";
            Click(view.buyBtn);
            Host.Frame();
            Assert.True(Told("请输入数字!"));
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<ConfirmBuyBuffView>());
            // The valid entry "2" leads to a confirm window for two of 40001.
            view.isInput.GetComponent<UIInput>().value = "2";
            Click(view.buyBtn);
            ConfirmBuyBuffView confirm = Shown<ConfirmBuyBuffView>();
            Assert.Equal(40001, confirm.Id);
            Assert.Equal(2, confirm.Count);
            Click(confirm.yes);
            // 3000 corn minus two at 500 each leaves the 2000 waited for.
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().cornNum == 2000, 300), "the buffs were not bought");
            Assert.Equal(had + 2, Count(40001));
        }
        finally
        {
            // Restores the player even when the input or confirm asserts fail.
            Close();
        }
    }
}
