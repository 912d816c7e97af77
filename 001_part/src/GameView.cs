/*
 * Start-screen view that caches its own UIButton in Awake and ties a GamMediator's lifetime to its
 * own: the mediator is registered in Start and removed in OnDestroy.
 */
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
///GameView
///MonoBehaviour,
///开始游戏界面
/// </summary>
public class GameView : MonoBehaviour
{
    //开始游戏
    public UIButton startGameBtn;

    public GameView()
    {
    }
    /// <summary>
    /// 初始化物体
    /// </summary>
    public void Awake()
    {
        this.Init();
    }

    private void Init()
    {
        GetCommponent getCom = GetComponent<GetCommponent>();
        startGameBtn = gameObject.GetComponent<UIButton>();
    }

    // Use this for initialization
    private void Start()
    {
        // Unity runs Awake before Start, so startGameBtn is already set when the mediator
        // constructor hooks its click.
        ApplicationFacade.GetInstance().RegisterMediator(new GamMediator(GamMediator.NAME, this));
    }

    public void LoadNextScene()
    {
        GameObject msg = GameObject.Find("MsgTips(Clone)");
        if (msg != null)
        {
            Destroy(msg);
        }
        TaskConfig.GetInstance().SetTaskDict(13,1);
        ChangeScene.GetInstance().Next("Loading");
    }



    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(GamMediator.NAME);
    }
}
