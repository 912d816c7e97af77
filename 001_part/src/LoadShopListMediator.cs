/*
 * PureMVC mediator for the buff shop list: the constructor builds one row per prop stored under
 * key 4 of propTypeDict and shows held counts. A buy click checks the prop's currency, the balance
 * and a 99 cap, then sends a one-item BuyPropRequest through ShopListCommand. The ShopListBuyBuff
 * notification records the bought prop in UserInfos and sends a HandlePendantRequest; the
 * HandlePendantListView reply shows the success tip and marks the buffs bought. tempPropId carries
 * the prop id from PropHandler to HandlerPropListHandler, so the reply must follow its own
 * PropHandler call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;

public class LoadShopListMediator : BaseMediator
{
    /// <summary>
    /// Declared with new so this mediator's name hides BaseMediator's NAME.
    /// </summary>
    public static new string NAME = "LoadShopListMediator";
    private ShopListView shop;
    private List<Prop> propList = new List<Prop>();
    private int tempPropId = 0;

    public LoadShopListMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        InitShopList();
        ShowBuffCountIcon();
    }
    
    public LoadShopList GetLoadShopList()
    {
        return ViewComponent as LoadShopList;
    }
    public override IList<string> ListNotificationInterests()
    {
        // Each notification name is mapped to its handler in HandlerFun, and the interests
        // returned are exactly its keys.
        AddToHandlerFunList(GetMainViewNotification.ShopListBuyBuff, PropHandler);
        AddToHandlerFunList(GetMainViewNotification.HandlePendantListView, HandlerPropListHandler);
        AddToHandlerFunList(GetMainViewNotification.RefreshShopListBuffCount, RefreshShopListBuffCountHandler);
        return new List<string>(HandlerFun.Keys);
    }
    private void InitShopList()
    {
        GameObject aloneRes = ResManager.Load("Prefab/Shop/ShopList");
        UIAtlas atlas_buff = Resources.Load("GameProp/Buff/buffAtlas",typeof(UIAtlas))as UIAtlas;
        // Rows are built from the list stored under key 4, replacing the empty list from the field
        // initializer.
        propList = NewPropParseXML.propTypeDict[4];
        for (int i = 0; i < propList.Count; i++)
        {
            GameObject go;
            go = NGUITools.AddChild(GetLoadShopList().Grid, aloneRes);
            // The shop field ends up pointing at the last row built; per-row state lives on each
            // ShopListView.
            shop = go.GetComponent<ShopListView>();
            shop.icon.atlas = atlas_buff;
            shop.SetShopDetails(propList[i]);
            // Counts start at "0" because BuyClickHandler parses this label text to enforce the 99
            // cap.
            shop.countLabel.text = 0.ToString();
            shop.countLabel.enabled = false;
            shop.backgroundIcon.enabled = false;
            shop.tempCount = 0;

            // All buy buttons share one handler, which finds its row from the button's parent.
            UIEventListener.Get(shop.buyBtn.gameObject).onClick = BuyClickHandler;

        }
        GetLoadShopList().Grid.GetComponent<UIGrid>().Reposition();
    }

    private void BuyClickHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_prop_buy");
        // Assumes the buy button is a direct child of the ShopListView row.
        ShopListView tempShop = gb.transform.parent.gameObject.GetComponent<ShopListView>();
        Prop prop = NewPropParseXML.GetPropById(tempShop.propId);
        // Currency "1" is checked against cornNum and "2" against diamondNum; any other value does
        // nothing.
        if (prop.currency == "1")
        {
            // The balance must exceed the price: 100 corn against a price of 100 gives 0, which
            // fails and opens the not-enough dialog.
            if ((UserInfos.GetInstance().cornNum - prop.price) > 0)
            {
                BuyPropRequest bpr = new BuyPropRequest();
                bpr.propId = tempShop.propId;

                // A row showing 99 or more refuses the purchase with a tip and sends nothing.
                if (int.Parse(tempShop.countLabel.text) >= 99)
                {
                    CommonMesgTips.GetInstance().ShowTipsMsg("该挂件持有量已达上限，用完再买吧~", 2f);
                    
                }
                else
                {
                    bpr.count = 1;
                    SendNotification(ShopListCommand.Name, bpr);
                }
            }
            else
            {
                GameObject go = (GameObject)ResManager.Load("Prefab/Main/MoneyIsNotEnough");
                // The dialog is attached to the fourth ancestor of the list view's transform.
                go = NGUITools.AddChild(this.GetLoadShopList().transform.parent.parent.parent.parent.gameObject, go);
                MoneyIsNotEnough money = go.GetComponent<MoneyIsNotEnough>();
                // The second argument, 1 here and 2 below, matches the currency that ran short.
                money.SetLabelContent("[b]玉米不足，是否需要更多玉米？[-]",1);
            }
        }
        else if (prop.currency == "2")
        {
            if ((UserInfos.GetInstance().diamondNum - prop.price) > 0)
            {
                BuyPropRequest bpr = new BuyPropRequest();
                bpr.propId = gb.transform.parent.gameObject.GetComponent<ShopListView>().propId;

                if (int.Parse(tempShop.countLabel.text) >= 99)
                {
                    CommonMesgTips.GetInstance().ShowTipsMsg("该挂件持有量已达上限，用完再买吧~", 2f);
                }
                else
                {
                    bpr.count = 1;
                    SendNotification(ShopListCommand.Name, bpr);
                }
            }
            else
            {
                GameObject go = (GameObject)ResManager.Load("Prefab/Main/MoneyIsNotEnough");
                go = NGUITools.AddChild(this.GetLoadShopList().transform.parent.parent.parent.parent.gameObject, go);
                MoneyIsNotEnough money = go.GetComponent<MoneyIsNotEnough>();
                money.SetLabelContent("[b]钻石不足，是否需要更多钻石？[-]",2);
            }
        }
    }

    private void PropHandler(object ob)
    {
        // The body must be a PropVO; a different type makes the cast throw.
        PropVO p = (PropVO)ob;
        PlayerPropVO pp = new PlayerPropVO();
        pp.propId = p.propId;
        pp.count = p.count;
        //将参数传到下一个界面
        tempPropId = p.propId;

        // The bought prop is marked equipped before it is added to both UserInfos collections.
        pp.isEquiped = 1;
        UserInfos.GetInstance().AddBuffIntoTempPlayerPropVO(pp);
        UserInfos.GetInstance().AddBuyedBuff(pp);
        ShowBuffCountIcon();
        HandlePendantRequest hpr = new HandlePendantRequest();
        List<int> pList = new List<int>();
        pList.Add(p.propId);
        hpr.propIdList = pList;
        SendNotification(HandlePendantCommand.Name, hpr);
    }

    private void ShowBuffCountIcon()
    {
        // Matches each grid row's propId against the keys of buffDictId and shows the stored
        // count; rows with no entry keep their current badge.
        Dictionary<int, int> dict = UserInfos.GetInstance().buffDictId;
        List<int> list = new List<int>(dict.Keys);
        ShopListView shopList;
        int count = GetLoadShopList().Grid.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            shopList = GetLoadShopList().Grid.transform.GetChild(i).GetComponent<ShopListView>();
            for (int j = 0; j < list.Count; j++)
            {
                if (shopList.propId == list[j])
                {
                    shopList.ShowBuffCountIcon(dict[list[j]]);
                }
            }
        }
    }
    private void RefreshShopListBuffCountHandler(object ob)
    {
        ShowBuffCountIcon();
    }
    private void HandlerPropListHandler(object ob)
    {
        HandlePendantResponse hpr = (HandlePendantResponse)ob;
        // Any other status leaves the shop unchanged and shows no tip.
        if (hpr.status == (int)ResponseStatus.RESULT_SUCCESS)
        {
            // The "*" in the template is replaced by the name of tempPropId's prop, so PropHandler
            // must have run first.
            CommonMesgTips.GetInstance().ShowTipsMsg("购买成功，*+1！".Replace("*", NewPropParseXML.GetPropById(tempPropId).propName), 2f);

            List<int> tempList = new List<int>();
            tempList = hpr.propIdList;
            for (int i = 0; i < tempList.Count; i++)
            {
                // Every id in the reply is marked bought, not only tempPropId.
                GameBuff.GetInstance().BoughtGameBuff(tempList[i],true);
            }
            // Passes this mediator's LoadShopList view as the notification body.
            SendNotification(GetMainViewNotification.RefreshShopBuff, GetLoadShopList());
        }
    }

}
