/*
 * A confirm dialog for restarting the current run. Awake fills its labels and buttons, and Start
 * sets the prompt and wires the clicks. "No" clears the restart and pause flags and closes the
 * dialog. "Yes" runs the restartCurrentGame callback, if one was assigned, and then closes the
 * dialog.
 */
using UnityEngine;

public class RestartGame : MonoBehaviour
{
    public delegate void RestartCurrentGame();

    public UILabel content;
    public UILabel childContent;
    public UISprite no;
    public UISprite yes;

    /// <summary>
    /// The caller assigns this before the player clicks yes; if it is null, yes just closes the
    /// dialog.
    /// </summary>
    public RestartCurrentGame restartCurrentGame;

    public RestartGame()
    {

    }

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getCommponentTool = GetComponent<GetCommponent>();
        content = getCommponentTool.GetDefaultGB<UILabel>((int)RestartGameEnum.content);
        childContent = getCommponentTool.GetDefaultGB<UILabel>((int)RestartGameEnum.childContent);
        no = getCommponentTool.GetDefaultGB<UISprite>((int)RestartGameEnum.no);
        yes = getCommponentTool.GetDefaultGB<UISprite>((int)RestartGameEnum.yes);
    }

    private void Start()
    {
        content.text = "您确定要重新开始游戏吗？";

        UIEventListener.Get(no.gameObject).onClick = DontRestartGame;
        UIEventListener.Get(yes.gameObject).onClick = RestartGameHandler;
    }

    private void DontRestartGame(GameObject ob)
    {
        // Only this path resets isRestartGame and isPause; the yes path leaves both unchanged.
        UserInfos.GetInstance().isRestartGame = false;

        //点击音效类型
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        UserInfos.GetInstance().isPause = false;
        DestroySelf();
    }

    private void RestartGameHandler(GameObject ob)
    {
        //点击音效类型
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");

        // The callback runs before DestroySelf, and Unity destroys the object only at the end of
        // the frame.
        if (restartCurrentGame != null)
        {
            restartCurrentGame();
        }
        DestroySelf();
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}
