/*
 * Popup view whose Awake takes its widgets from GetCommponent by index, whose Start registers
 * BuyWarningTipsMediator and whose OnDestroy removes it. ShowDiamondUI and ShowCornUI switch
 * between the two payment buttons and the Yes/describe pair. After ValidateOrderNo, Update counts
 * down one second at a time and starts a Get request at each expiry, stopping after 7 polls or
 * when a response carries code 200, which also fires paySuccessQequest.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using LitJson;
public class BuyWarningTipsView : MonoBehaviour
{
    public UILabel describe;
    public UISprite No, Yes;
    public int flag; //0：表示购买玉米， 1：表示购买钻石
    public byte type; //购买缓冲器时使用，1：表示玉米购买缓冲器；2：表示钻石购买缓冲器
    public int shopId;
    public UISprite weiXin;
    public UISprite zhiFuBao;
    public BuyDiamond diamongInfo;
    public PaySuccessQequest paySuccessQequest;
    /// <summary>
    /// True while the order is being polled; Update does nothing without it.
    /// </summary>
    bool isValidate = false;
    string ur = null;
    public delegate void PaySuccessQequest();
    float sumTime = 1;  //下订单完成后的第一次验证时间
	int timesCount = 0;  //查询当前订单的次数
    void Awake()
    {
        Init();
    }
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        describe = getCommponent.GetDefaultGB<UILabel>(0);
        No = getCommponent.GetDefaultGB<UISprite>(1);
        Yes = getCommponent.GetDefaultGB<UISprite>(2);
        weiXin = getCommponent.GetDefaultGB<UISprite>(3);
        zhiFuBao = getCommponent.GetDefaultGB<UISprite>(4);
    }
    void Start()
    {
        // Registered in Start rather than Awake so that Init has already filled the widget fields
        // the mediator constructor hooks.
        ApplicationFacade.GetInstance().RegisterMediator(new BuyWarningTipsMediator(BuyWarningTipsMediator.NAME, this));
    }
    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(BuyWarningTipsMediator.NAME);
    }
    //显示购买土豆时使用
    public void ShowDiamondUI()
    {
        weiXin.gameObject.SetActive(true);
        zhiFuBao.gameObject.SetActive(true);
        Yes.gameObject.SetActive(false);
        describe.gameObject.SetActive(false);
    }
    //显示购买玉米时使用
    public void ShowCornUI()
    {
        weiXin.gameObject.SetActive(false);
        zhiFuBao.gameObject.SetActive(false);
        Yes.gameObject.SetActive(true);
        describe.gameObject.SetActive(true);
    }
    public void ValidateOrderNo(string url)
    {
        isValidate = true;
        ur = url;
		// Resetting both counters gives every new order a full 7 polls, the first one about a
		// second later.
		timesCount = 0;
        sumTime = 1f;
    }
    void Update()
    {
		//判断轮询查询当前订单的次数
		if (isValidate && timesCount >= 7)
        {
            // Reached once 7 requests have been started. The tip shows and polling stops, though a
            // reply still in flight can re-arm isValidate or report success.
            CommonMesgTips.GetInstance().ShowTipsMsg("充值失败！", 2f);
            isValidate = false;
        }
        else
        {
            if (isValidate)
            {
                //内购信息验证要求添加1秒延迟（与原生大厅保持同步）
                sumTime -= Time.deltaTime;
                if (sumTime < 0)
                {
                    // Requests are not awaited, so with a slow server a new one starts every
                    // second while earlier ones are still open.
                    StartCoroutine(Get(ur));
                    sumTime = 1f;
                    timesCount++;
                }
            }
        }
    }

    IEnumerator Get(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // Network errors are only logged; polling carries on while attempts remain.
        if (www.error != null)
        {
            GLogger.LogError("验证错误："+www.error);
        }
        else
        {
            JsonData jsons = JsonMapper.ToObject(www.text);
            // The reply must hold an int "code" and a "msg"; only code 200 counts as paid.
            int code = (int)jsons["code"];
            string msg = jsons["msg"].ToString();
            if (code == 200)
            {
                //验证通过
                CommonMesgTips.GetInstance().ShowTipsMsg("购买成功！", 2f);
                if (paySuccessQequest != null)
                {
                    paySuccessQequest();
                }
                
                isValidate = false;
            }
             else
            {
                // Any other code keeps polling on until the 7-poll limit.
                isValidate = true;
            }
        }
    }
}
