/*
 * Polls an order-check URL after ValidateOrderNo starts it: Update waits one unscaled second per
 * request and gives up with a failure tip after seven requests. Get parses the JSON reply; code
 * 200 shows success and, if validateCallBack is set, stops polling and invokes it, while 210 keeps
 * polling. NameFilter separately checks player names against a filter list, and GetInstance
 * returns the instance set by the latest Awake.
 */
using UnityEngine;
using System.Collections;
using LitJson;


public class ValidateManage : MonoBehaviour {

    private static ValidateManage instance = null;

    public ValidateCallBack validateCallBack;

	public HandleFinishName textHandler;

   

    private bool isValidate = false;

    private string ur = null;

    /// <summary>
    /// Seconds left before the next request; resetting it to 1 means the first request goes out
    /// about one second after ValidateOrderNo.
    /// </summary>
    private float sumTime = 1f;
    private int timesCount = 0;
	
	private string[] nameFilters = null;
	private string path = GameUtils.GetAssetPath() + "/RandomNameConfig/KeyFilter.txt";

    void Awake()
    {
        instance = this;
    }

    public delegate void ValidateCallBack();

	public delegate void HandleFinishName(string www, string playerName);
	
    public static ValidateManage GetInstance()
    {
        return instance;
    }

    public void ValidateOrderNo(string url)
    {
        isValidate = true;
        ur = url;
        timesCount = 0;
        sumTime = 1f;
    }

    void Update()
    {
        // This check runs before the countdown, so the failure tip appears on the frame after the
        // seventh request starts, whether or not that request's reply has come back.
        if (timesCount >= 7 && isValidate)
        {
            
            CommonMesgTips.GetInstance().ShowTipsMsg("充值失败!",2.0f);
            isValidate = false;
            return;
        }

        if (isValidate)
        {
            // Unscaled time keeps polling going while the game is paused with a timeScale of 0.
            sumTime -= Time.unscaledDeltaTime;
            
            if (sumTime < 0f)
            {
                StartCoroutine(Get(ur));
                sumTime = 1f;
                timesCount++;
            }
        }

    }

    IEnumerator Get(string url)
    {
			WWW www = new WWW (url);
			yield return www;
			if (www.error != null) {
				GLogger.LogError ("验证错误：" + www.error);
			} else {
				JsonData list = JsonMapper.ToObject (www.text);
				int code = (int)list ["code"];
				string msg = (list ["msg"]).ToString ();
				if (code == 200) {
					CommonMesgTips.GetInstance().ShowTipsMsg("购买成功！",2.0f);
					if (validateCallBack != null) {
						this.isValidate = false;
						this.validateCallBack ();
					}
				} else if (code == 210) {
					this.isValidate = true;
				}
				
			}

    }
	
	
	
	public bool NameFilter(string[] www, string _playerName)
	{
		nameFilters = www;
		bool isFilter = false;
		// Trims both sides and stops at the first entry the name equals or contains, e.g. filters
		// {"bad"} flag " xbadx " but not "bax".
		for (int i = 0; i < nameFilters.Length; i++)
		{
			if (_playerName.Trim() == nameFilters[i].Trim())
			{
				GLogger.LogError("222222>>>>>>>>>>>>isFilter " + isFilter +" == " + _playerName.Trim() + " ** " + nameFilters[i].Trim());
				isFilter = true;
				break;
			}
			if (_playerName.Trim().Contains(nameFilters[i].Trim()))
			{
				GLogger.LogError("333>>>>>>>>>>>>isFilter " + isFilter +" == " + _playerName.Trim() + " ** " + nameFilters[i].Trim());
				isFilter = true;
				break;
			}
		}

		return isFilter;
	}


}
