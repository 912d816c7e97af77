/*
 * View component for the confirm-quit dialog. Awake takes two labels and the no and yes sprites
 * from GetCommponent slots 0 to 3. Start registers an ExitGameMediator and sets the prompt, and
 * OnDestroy removes that mediator by name.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {
    //--------------------------------------------变量定义区--------------------------------------------
	public UILabel content;
    public UILabel childContent;
	
	public UISprite no;
	public UISprite yes;

    //--------------------------------------------主函数定义区--------------------------------------------
    public void Awake()
    {
        Init();
    }
    void Init()
    {
        GetCommponent getScript = GetComponent<GetCommponent>();

        content = getScript.GetDefaultGB<UILabel>(0);
        childContent = getScript.GetDefaultGB<UILabel>(1);

        no = getScript.GetDefaultGB<UISprite>(2);
        yes = getScript.GetDefaultGB<UISprite>(3);
    }
	// Use this for initialization
	void Start () {
		// This runs after Awake, so the mediator constructor, which hooks no and yes, finds both
		// already filled.
		ApplicationFacade.GetInstance().RegisterMediator(new ExitGameMediator(ExitGameMediator.NAME,this));
		content.text = "您确定结束本局游戏吗？";
	}

    //方法定义区
    public void DestroySelf()
    {
        Destroy(gameObject);
    }

	void OnDestroy () {
		ApplicationFacade.GetInstance().RemoveMediator(ExitGameMediator.NAME);
	}
}
