using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    // The main menu as the player enters it (GetMainView's button), the player's money set on both
    // sides, and a panel a few levels under the UI camera, where the menu's pop-ups are placed.
    static GameObject ShopMenu(int corn, int diamonds)
    {
        World.Ready();
        if (Application.loadedLevelName != "Main")
        {
            GetMainView start = UnityEngine.Object.FindObjectsOfType<GetMainView>()[0];
            Click(start.mainViewBtn);
            Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300), "the main menu did not open");
            Host.RunFrames(2);
        }
        lock (Stand.Server.Sync)
        {
            Server.Player p = Stand.Server.GetPlayer(World.Device);
            p.corn = corn;
            p.diamonds = diamonds;
        }
        UserInfos.GetInstance().cornNum = corn;
        UserInfos.GetInstance().diamondNum = diamonds;
        Transform camera = GameObject.Find("UI Root").transform.Find("Camera");
        return Blank.Widget("ShopMenu", Blank.Widget("Panel", camera).transform);
    }

    static void Close(GameObject menu)
    {
        UnityEngine.Object.Destroy(menu.transform.parent.gameObject);
        Host.RunFrames(1);
    }

    // The corn/diamond pop-up of the main menu (MainStartGameControl's Corn_Diamond_Sale).
    static CornDiamondPopWindow Sale(GameObject menu)
    {
        GameObject sale = Blank.View("Corn_Diamond_Sale", 5, typeof(CornDiamondPopWindow));
        sale.transform.parent = menu.transform;
        Host.RunFrames(2);
        return sale.GetComponent<CornDiamondPopWindow>();
    }

    static void Click(Component button)
    {
        UIEventListener.Get(button.gameObject).onClick(button.gameObject);
    }

    static T Shown<T>() where T : Component
    {
        Host.RunFrames(2);
        T[] found = UnityEngine.Object.FindObjectsOfType<T>();
        Assert.True(found.Length == 1, typeof(T).Name + " shown " + found.Length + " times");
        return found[0];
    }

    static bool Told(string text)
    {
        return UnityEngine.Object.FindObjectsOfType<MsgTipsItem>().Any(t => t.label.text == text);
    }

    static int ServerDiamonds()
    {
        lock (Stand.Server.Sync) return Stand.Server.GetPlayer(World.Device).diamonds;
    }

    [Fact]
    public void BuyingCornCostsTheConfiguredDiamondsAndTooFewDiamondsAreRefused()
    {
        GameObject menu = ShopMenu(500, 20);
        try
        {
            BuyCornView pack = Sale(menu).CornGrid.GetComponentsInChildren<BuyCornView>()[0];
            Click(pack.buyCornBtn);
            Click(Shown<BuyWarningTipsView>().Yes);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().cornNum == 1500, 300), "the corn did not arrive");
            Assert.Equal(10, UserInfos.GetInstance().diamondNum);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<BuyWarningTipsView>());

            // 1002 costs 20 diamonds; 10 are left: the server refuses (208) and the player is told.
            pack = pack.transform.parent.GetComponentsInChildren<BuyCornView>()[1];
            Click(pack.buyCornBtn);
            Click(Shown<BuyWarningTipsView>().Yes);
            Assert.True(Host.RunUntil(() => Told("钻石数量不够，请充值"), 300), "no refusal shown");
            Assert.Equal(1500, UserInfos.GetInstance().cornNum);
            Assert.Equal(10, ServerDiamonds());
        }
        finally
        {
            Close(menu);
        }
    }

    // The diamond pack 2001 (10 diamonds for 1 RMB) through the pay window's WeChat button.
    static PayUIView PayForTenDiamonds(GameObject menu)
    {
        BuyDiamondView pack = Sale(menu).DiamondGrid.GetComponentsInChildren<BuyDiamondView>()[0];
        Click(pack.buyDiamondBtn);
        PayUIView pay = Shown<PayUIView>();
        Click(pay.weChatPay);
        return pay;
    }

    [Fact]
    public void BuyingDiamondsAddsThemOnceTheOrderIsPaidAndTheTradeCheckSaysSo()
    {
        GameObject menu = ShopMenu(500, 20);
        try
        {
            string before = Stand.Server.LastTradeNo;
            PayUIView pay = PayForTenDiamonds(menu);
            // The order exists once the server has the request; the player pays it before the SDK answers.
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (Stand.Server.LastTradeNo == before && DateTime.UtcNow < end) System.Threading.Thread.Sleep(5);
            Assert.True(Stand.Server.MarkPaid(Stand.Server.LastTradeNo));
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().diamondNum == 30, 300), "the diamonds did not arrive");
            Assert.Equal(30, ServerDiamonds());
            Assert.True(pay == null, "the pay window stayed open");
        }
        finally
        {
            Close(menu);
        }
    }

    [Fact]
    public void AnUnpaidOrderAddsNothingEvenWhenTheDeviceClaimsPayment()
    {
        GameObject menu = ShopMenu(500, 20);
        Action<AndroidJavaObject.Record> device = Host.AndroidCall;
        try
        {
            // The device's pay SDK answers not paid: the player is told, no diamonds.
            PayForTenDiamonds(menu);
            Assert.True(Host.RunUntil(() => Told(CNString2.PayFailure), 100), "no failure shown");
            Assert.Equal(20, UserInfos.GetInstance().diamondNum);
            UnityEngine.Object.Destroy(Shown<PayUIView>().gameObject);
            Assert.True(Host.RunUntil(() => !Told(CNString2.PayFailure), 100));

            // A device that reports success for an order nobody paid: the trade check answers not
            // paid seven times, the player is told the top-up failed, and nothing is added.
            Host.AndroidCall = call => SDKPlatformFactory.GetInstance().gameObject.SendMessage("SDKPayCallBack", "true");
            int checks = 0;
            Action<string> log = Stand.Server.Log;
            Stand.Server.Log = line => { if (line.Contains("checkTrade?orderNo=" + Stand.Server.LastTradeNo)) System.Threading.Interlocked.Increment(ref checks); };
            PayForTenDiamonds(menu);
            Assert.True(Host.RunUntil(() => Told(CNString2.WaitingValidate), 100), "no validation started");
            Assert.True(Host.RunUntil(() => Told("充值失败!"), 400), "no failure shown");
            Host.RunFrames(60);
            Stand.Server.Log = log;
            Assert.Equal(7, checks);
            Assert.Equal(20, UserInfos.GetInstance().diamondNum);
            Assert.Equal(20, ServerDiamonds());
            Assert.False(PlatformUserInfos.GetInstance().isTest);
        }
        finally
        {
            Host.AndroidCall = device;
            Close(menu);
        }
    }
}
