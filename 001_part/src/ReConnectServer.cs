using UnityEngine;

/// <summary>
/// this is script is used to that server was closed ,and show this script ,that user can't receive any operation ,unity will close 
/// </summary>
public class ReConnectServer : MonoBehaviour
{
    /// <summary>
    /// btn was used to close unity
    /// </summary>
    public UISprite reConnectBtn;
    /// <summary>
    /// it is not used in this project
    /// </summary>
    public UILabel timeLabel;
    public UILabel content;
    public UILabel btnName;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Widgets are fetched by index, so the prefab must list them as button, time label,
        // content, button label.
        GetCommponent childCommonents = GetComponent<GetCommponent>();

        reConnectBtn = childCommonents.GetDefaultGB<UISprite>(0);
        timeLabel = childCommonents.GetDefaultGB<UILabel>(1);
        content = childCommonents.GetDefaultGB<UILabel>(2);
        btnName = childCommonents.GetDefaultGB<UILabel>(3);
    }

    void Start()
    {
        // Runs after Awake, so Init has already filled the fields used here.
        UIEventListener.Get(reConnectBtn.gameObject).onClick = reConnectHandler;
        content.text = "服务器正在维护中......";
        btnName.text = "退出游戏";
        reConnectBtn.gameObject.SetActive(true);
    }

    private void reConnectHandler(GameObject ob)
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }
}
