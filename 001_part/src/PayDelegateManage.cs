/*
 * Keeps one shared instance whose two delegate fields carry a payment channel's handler, and
 * builds the JsonData payload from a trade number and shop id.
 */
using UnityEngine;


using LitJson;

/// <summary>
/// 支付代理管理--用于集成不同的支付渠道
/// </summary>
public class PayDelegateManage
{
    //单例
    static private PayDelegateManage instance = null;

    //微信支付委托代理
    public PayWeChat payWeChat;
    public delegate void PayWeChat(JsonData data);

    //支付宝
    public PayZhiFuBao payZhiFuBao;
    public delegate void PayZhiFuBao(JsonData data);

    //构造方法
    public PayDelegateManage()
    {

    }

    //获取单例
    static public PayDelegateManage GetInstance()
    {
        // Created on the first call, then reused.
        if (instance == null)
        {
            instance = new PayDelegateManage();
        }
        return instance;
    }

    //获取Json数据
    public JsonData GetJsonData(string tradeNo, int shopId)
    {
        JsonData result;
        ChinaMobileObjectData objectData = new ChinaMobileObjectData();

        objectData.productId = shopId.ToString();
        objectData.outTradNo = tradeNo;

        // Round-trips through a JSON string to get a JsonData tree; productId holds the shop id as
        // text, so 5 becomes "5".
        result = JsonMapper.ToObject(JsonMapper.ToJson(objectData));

        return result;
    }

}
