// The host's part for the shop: the scripts of the shop's prefabs that are not named after them, and
// a stand-in for the device's pay SDK (the native code behind weixinpay, zhifubaopay, gotoPay and
// DianXinPay). No payment can be made on this machine: the SDK answers through SDKPayCallBack, as the
// native code does with UnitySendMessage, "true" only for an order the billing stand-in reports paid
// (a test's own StubServer.MarkPaid), else "false".
using System;
using System.Net.Http;
using LitJson;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Shop prefabs whose script is not named like the prefab.</summary>
    static Type[] PrefabsOfShop(string path)
    {
        switch (path)
        {
            case "Prefab/Main/Shop/Sale_CornDetails": return new[] { typeof(BuyCornView) };
            case "Prefab/Main/Shop/Sale_DiamondDetails": return new[] { typeof(BuyDiamondView) };
            case "Prefab/Main/Corn_Diamond_Sale": return new[] { typeof(CornDiamondPopWindow) };
            case "Prefab/Common/ConfirmBuyWindow": return new[] { typeof(ConfirmBuyView) };
            case "Prefab/Common/ConfirmBuyBuffWindow": return new[] { typeof(ConfirmBuyBuffView) };
            case "Prefab/Main/Equipment/Player": return new[] { typeof(EquipmentPanelLayout), typeof(PlayerEquipmentView) };
            case "Prefab/Main/Equipment/EquipmentItems": return new[] { typeof(ClickEquipmentItem) };
            case "Prefab/Common/MsgTips": return new[] { typeof(MsgTipsItem) };
        }
        return null;
    }

    // The trade number is the second argument of the carrier calls and the third of WeChat/Alipay's.
    static void DevicePay(AndroidJavaObject.Record call)
    {
        int kind = Array.IndexOf(new[] { "gotoPay", "DianXinPay", "weixinpay", "zhifubaopay" }, call.member);
        if (kind < 0) return;
        string tradeNo = (string)call.args[kind < 2 ? 1 : 2];
        string check = "http://" + Host.UrlHostMap["trade.example"] + "/game/api/corntrade/checkTrade?orderNo=" + Uri.EscapeDataString(tradeNo);
        bool paid;
        using (HttpClient http = new HttpClient())
        {
            paid = (int)JsonMapper.ToObject(http.GetStringAsync(check).Result)["code"] == 200;
        }
        SDKPlatformFactory.GetInstance().gameObject.SendMessage("SDKPayCallBack", paid ? "true" : "false");
    }
}

/// <summary>
/// The equipment panel's layout (Prefab/Main/Equipment/Player), set before the panel's own Awake reads
/// it: at least 28 widgets in its list, and the price label, currency icon and buy button (widgets 1 to 3)
/// under one parent, which the panel hides for an owned item.
/// </summary>
public class EquipmentPanelLayout : MonoBehaviour
{
    void Awake()
    {
        GetCommponent list = GetComponent<GetCommponent>();
        GameObject[] widgets = new GameObject[Math.Max(28, list.defaultGameObject.Length)];
        Array.Copy(list.defaultGameObject, widgets, list.defaultGameObject.Length);
        for (int i = list.defaultGameObject.Length; i < widgets.Length; i++) widgets[i] = Blank.Widget(name + "_" + i, transform);
        list.defaultGameObject = widgets;
        Transform line = Blank.Widget("PriceLine", transform).transform;
        for (int i = 1; i <= 3; i++) widgets[i].transform.parent = line;
    }
}
