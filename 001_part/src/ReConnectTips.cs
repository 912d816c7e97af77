/*
 * Shows the disconnect popup once its labels are bound.
 */
using UnityEngine;

public class ReConnectTips : MonoBehaviour
{
    public UISprite reConnectBtn;
    public UILabel content;
    public UILabel btnName;
	// Use this for initialization

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Widgets come from the GetCommponent slots by index: 0 is the button, 1 the message and 2 the
    /// button caption.
    /// </summary>
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        reConnectBtn = getCommponent.GetDefaultGB<UISprite>(0);
        content = getCommponent.GetDefaultGB<UILabel>(1);
        btnName = getCommponent.GetDefaultGB<UILabel>(2);
    }


	void Start ()
    {

        UserInfos.GetInstance().isStopSendHeart = true;
        ApplicationFacade.GetInstance().RegisterMediator(new ReConnectTipsMediator(ReConnectTipsMediator.NAME, this));
        DontDestroyOnLoad(gameObject);
        content.text = "网络未连接，请检查网络!";
        btnName.text = "重新连接";

	}

    public void DestroySelf()
    {
        Destroy(gameObject);
    }


    /// <summary>
    /// Switches the popup to the maintenance message, with a button caption for leaving the game.
    /// </summary>
    public void QuitGameContent()
    {
        content.text = "服务器正在维护中......";
        btnName.text = "退出游戏";
    }



    /// <summary>
    /// Unregisters the mediator so it does not outlive its view.
    /// </summary>
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(ReConnectTipsMediator.NAME);
    }

}
