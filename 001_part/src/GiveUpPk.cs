/*
 * Dialog asking whether to give up a PK: Awake fills the four widgets by index from the
 * GetCommponent on the same object, and Start wires the no and yes buttons. Both buttons play the
 * click sound and destroy the dialog; only yes first calls the giveUp callback, which whoever
 * creates the dialog assigns.
 */
using UnityEngine;

public class GiveUpPk : MonoBehaviour {
    //内容
    public UILabel content;
    //子内容
    public UILabel childContent;
    //不认输
    public UISprite no;
    //认输
    public UISprite yes;
    public delegate void GiveUpPkHandler();
    public GiveUpPkHandler giveUp;
    // Use this for initialization
    public void Awake()
    {
        // Done in Awake so the widgets are set before Start attaches click listeners to no and
        // yes.
        Init();
    }
    private void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        content = getCommponent.GetDefaultGB<UILabel>(0);
        childContent = getCommponent.GetDefaultGB<UILabel>(1);
        no = getCommponent.GetDefaultGB<UISprite>(2);
        yes = getCommponent.GetDefaultGB<UISprite>(3);
    }
	// Use this for initialization
	private void Start () {
        UIEventListener.Get(no.gameObject).onClick = ContinuePK;
        UIEventListener.Get(yes.gameObject).onClick = GiveUp;
	}
    /// <summary>
    /// 继续pk
    /// </summary>
    /// <param name="ob"></param>
    private void ContinuePK(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        DestroySelf();
    }
    /// <summary>
    /// 认输
    /// </summary>
    /// <param name="ob"></param>
    private void GiveUp(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        // giveUp may be left unset; the dialog still closes.
        if (giveUp != null)
        {
            giveUp();
        }
        DestroySelf();
    }
    //父组件删除子组建
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
    #region API
    #endregion
}
