/*
 * Drives the buff-equipment panel. Its buy button opens a confirm window, which is checked against
 * the player's corn or diamonds, and its close button sends, in one HandlePendantCommand, every
 * prop id bought while the panel was open. BuyPropHandler adds each bought prop id once to the
 * view's clientPropIdList, and DestoryObHandler sends that list. A purchase is therefore included
 * only if it is answered before the panel closes. HandlePropHandler then zeroes the counts of the
 * ids the server returns and updates GameBuff.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 按钮响应
/// </summary>
public class BuffEquipmentMediator : BaseMediator
{
    /// <summary>
    /// Hides the base NAME so this mediator registers under its own name.
    /// </summary>
    public static new string NAME = "BuffEquipmentMediator";

    /// <summary>
    /// Both button handlers are bound here, so the view must already have buyBtn and closeBtn set.
    /// Assigning onClick replaces any handler set earlier on those objects.
    /// </summary>
    public BuffEquipmentMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        #region Listen MeditatorAction
        UIEventListener.Get(GetPlayerEquipmentsView().buyBtn.gameObject).onClick = buyEquipmentHandler;
        UIEventListener.Get(GetPlayerEquipmentsView().closeBtn.gameObject).onClick = DestoryObHandler;      
        #endregion
    }

    public PlayerEquipmentView GetPlayerEquipmentsView()
    {
        return (PlayerEquipmentView)ViewComponent;
    }

    /// <summary>
    /// Each notification name is paired with its handler. The names returned are taken from
    /// HandlerFun's keys, so they match the handlers registered just above.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        AddToHandlerFunList(GetMainViewNotification.PlayerEquipmentView, BuyPropHandler);       
        AddToHandlerFunList(GetMainViewNotification.HandlePendantView, HandlePropHandler);

		
        return new List<string>(HandlerFun.Keys);
    }
    
    //购买挂件
    private void buyEquipmentHandler(GameObject gb)
    {
        // The confirm window is created and shown before the quantity is checked, which is why
        // each failing path below destroys it again.
        GameObject targetobj = NGUITools.AddChild(GetPlayerEquipmentsView().gameObject, ResManager.Load("Prefab/Common/ConfirmBuyBuffWindow"));
        GameUtils.PopupComponent(targetobj, null, false);
        ConfirmBuyBuffView cbbv = targetobj.GetComponent<ConfirmBuyBuffView>();
        // When clickInBuffTimes is 1 the window is fixed to prop 40001; otherwise it uses the
        // tempEquipmentID held by the view.
        if (TempValue.GetInstance().clickInBuffTimes == 1)
            cbbv.Id = 40001;
        else
            cbbv.Id = GetPlayerEquipmentsView().tempEquipmentID;
        cbbv.buffType = 4;
        Prop cc = NewPropParseXML.GetPropById(cbbv.Id);
        string s = GetPlayerEquipmentsView().isInput.GetComponent<UIInput>().value;
        int k = 0;

        // The cost is price times quantity, checked against corn for currency "1" and diamonds
        // for currency "2"; for example a price of 50 with 3 wanted needs 150. Count is set only
        // when the check passes; otherwise, as for text that isn't a number, a tip is shown and
        // the window closes.
        if (int.TryParse(s, out k))
        {
            // A currency other than "1" or "2" passes no check: Count is left unset and the window
            // stays open.
            if (cc.currency == "1")
            {
                if (cc.price * k > UserInfos.GetInstance().cornNum)
                {
                    CommonMesgTips.GetInstance().ShowTipsMsg("玉米数不够!", 2.0f);
                    cbbv.DestorySelf();
                    return;
                }
                else
                {
                    cbbv.Count = int.Parse(s);
                }
            }
            else if (cc.currency == "2")
            {
                if (cc.price * k > UserInfos.GetInstance().diamondNum)
                {
                    CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够!", 2.0f);
                    cbbv.DestorySelf();
                    return;
                }
                else
                {
                    cbbv.Count = int.Parse(s);
                }
            }
        }
        else
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("请输入数字!", 2.0f);
            cbbv.DestorySelf();
        }

    }

    //购买成功/服务器{震动,刷新得到服务器数据,提示玩家购买成功}
    private void BuyPropHandler(object ob)
    {
        // The body must be a PropVO. It is copied into a new PlayerPropVO, which is then added to
        // the player's temporary prop list.
        PropVO bpc = (PropVO)ob;
        PlayerPropVO pvo = new PlayerPropVO();
        pvo.propId = bpc.propId;
        pvo.count = bpc.count;
        pvo.isEquiped = 1;//1表示自动装备

        //购买后相应的添加到出战列表
        UserInfos.GetInstance().AddBuffIntoTempPlayerPropVO(pvo);

        //半Servce 半本地 刷新购物项玩家挥有的个数
        this.SendNotification(GetMainViewNotification.RefreshShopListBuffCount, GetPlayerEquipmentsView());
        // Each prop id is recorded once however many times it is bought, so the request sent on
        // close lists distinct ids.
        if (!GetPlayerEquipmentsView().clientPropIdList.Contains (bpc.propId)) {
			GetPlayerEquipmentsView().clientPropIdList.Add (bpc.propId);
		}
        CommonMesgTips.GetInstance().ShowTipsMsg("购买" + bpc.count + "个挂件!", 2f);

        // A positive count is passed to BoughtGameBuff with false, and zero or less with true. The
        // calls that follow mark the prop not buyable and add the count to its displayed total.
        if (bpc.count > 0)
        {
            //将对应的Buff纳入统计
            GameBuff.GetInstance().BoughtGameBuff(bpc.propId, false);
        }
        else
        {
            //将对应的Buff移除统计
            GameBuff.GetInstance().BoughtGameBuff(bpc.propId, true);
        }

        //出战后变为不可出战状态
        GetPlayerEquipmentsView().UpdatePropBuyStatus(false, bpc.propId);

        //买到的Buff进行累加
        GetPlayerEquipmentsView().SetBuyedBuffCount(bpc.count, bpc.propId);

        //直接出战
        GameBuff.GetInstance().BoughtGameBuff(bpc.propId, true);
    }

    //点击关闭按钮,向Service发送自动出战后购买的所有道具的信息
    private void DestoryObHandler(GameObject gb)
    {
        // The request carries the view's clientPropIdList itself, holding each id bought since the
        // panel opened.
        HandlePendantRequest request = new HandlePendantRequest();
        request.propIdList = new System.Collections.Generic.List<int>();
        request.propIdList = GetPlayerEquipmentsView().clientPropIdList;

        SendNotification (HandlePendantCommand.Name, request);

        //调用回调
        if (GetPlayerEquipmentsView().show != null) {
            // The view is destroyed only after its show callback runs, and only when that callback
            // is set.
            GetPlayerEquipmentsView().show();
            GetPlayerEquipmentsView().DestorySelf();
		}
    }

    //处理挂件响应请求
    private void HandlePropHandler(object ob)
    {
        //控制服务器回调
        System.Collections.Generic.List<int> PropIdList = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<byte> IsCanEquipList = new System.Collections.Generic.List<byte>();

        // The body must be a HandlePendantResponse.
        HandlePendantResponse response = (HandlePendantResponse)ob;

        // Statuses 300 and 302 only show a tip; any other status is handled as success.
        switch (response.status)
        {
            case 300:
                CommonMesgTips.GetInstance().ShowTipsMsg("道具不存在!", 2f);
                break;
            case 302:
                CommonMesgTips.GetInstance().ShowTipsMsg("移除时错误!", 2f);
                break;
            default:
                PropIdList = response.propIdList;
                IsCanEquipList = response.isEquipedList;
                PlayerPropVO itemtemp = new PlayerPropVO();
                // For each returned id, the bought count is set to zero, the buff is passed to
                // GameBuff with true and the prop is marked not buyable. An empty list changes
                // nothing.
                for (int i = 0; i < PropIdList.Count; i++)
                {
                    GetPlayerEquipmentsView().SetBuyedBuffCountToZero(0, PropIdList[i]);
                    GameBuff.GetInstance().BoughtGameBuff(PropIdList[i], true);

                    GetPlayerEquipmentsView().UpdatePropBuyStatus(false, PropIdList[i]);
                }
                break;
        }
    }
}
