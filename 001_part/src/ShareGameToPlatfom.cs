/*
 * Result panel that shows the run's score, distance and corn, saves a screenshot and offers two
 * WeChat share buttons. SetShowScoreContent is the entry point: it fills the labels, toggles the
 * high-score icon, hides the buttons, wires the clicks and schedules the capture 0.2 s later.
 * CaptureScreen renders the UI camera into a RenderTexture, writes a JPG under persistentDataPath
 * and then shows the buttons again. Each share click calls the SDK and registers a callback that
 * shows a tip for success (0) or failure (1).
 */
using UnityEngine;
using System;
using System.IO;

public class ShareGameToPlatfom : MonoBehaviour
{

    public UISprite returnBtn;
    public UILabel scoreLabel;
    public UILabel distanceLabel;
    public UILabel cornLabel;
    public UISprite weChatFriend;
    public UISprite weChatMoments;
    public UISprite highestScoreStatus;
    public GameObject shareBtn;

    public enum CallBack_State
    {
        CALLBACK_SUCCESS = 0,
        CALLBACK_FAIL = 1,
        CALLBACK_CANCEL = 2,
    }
    void Awake()
    {
        Init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        returnBtn = getCommponent.GetDefaultGB<UISprite>(0);
        scoreLabel = getCommponent.GetDefaultGB<UILabel>(1);
        distanceLabel = getCommponent.GetDefaultGB<UILabel>(2);
        cornLabel = getCommponent.GetDefaultGB<UILabel>(3);
        weChatFriend = getCommponent.GetDefaultGB<UISprite>(4);
        weChatMoments = getCommponent.GetDefaultGB<UISprite>(5);
        highestScoreStatus = getCommponent.GetDefaultGB<UISprite>(6);
        // Taken as a GameObject from slot 7, unlike the components above.
        shareBtn = getCommponent.defaultGameObject[7];
    }
    /// <summary>
    /// 设置显示结算分数
    /// </summary>
    /// <param name="score"></param>
    public void SetShowScoreContent(int score,int distance,int corn)
    {
        scoreLabel.text = score.ToString();
        distanceLabel.text = distance.ToString();
        cornLabel.text = corn.ToString();
        // A tie counts: score 500 with highScore 500 shows the icon.
        if (score >= UserInfos.GetInstance().highScore)
        {
            IsShowHighestIcon(true);
        }
        else
        {
            IsShowHighestIcon(false);
        }
        // Buttons are hidden before the delayed capture and shown again at its end, so the saved
        // image has no buttons.
        IsShowButton(false);
        Starting();
    }
    /// <summary>
    /// 显示按钮
    /// </summary>
    /// <param name="isShow">是否显示</param>
    private void IsShowButton(bool isShow)
    {
        returnBtn.enabled = isShow;
        weChatFriend.enabled = isShow;
        weChatMoments.enabled = isShow;

        // Colliders are turned on whatever isShow is; only the sprites follow it.
        weChatFriend.gameObject.GetComponent<BoxCollider>().enabled = true;
        weChatMoments.gameObject.GetComponent<BoxCollider>().enabled = true;

    }
    /// <summary>
    /// 显示最高分
    /// </summary>
    /// <param name="isShow">是否显示</param>
    private void IsShowHighestIcon(bool isShow)
    {
        highestScoreStatus.enabled = isShow;
    }
    /// <summary>
    /// 开始执行动作
    /// </summary>
    private void Starting()
    {
        UIEventListener.Get(returnBtn.gameObject).onClick = ReturnToFinishScene;
        UIEventListener.Get(weChatFriend.gameObject).onClick = ShareToWeChatFriend;
        UIEventListener.Get(weChatMoments.gameObject).onClick = ShareToWeChatMoments;
        // Invoke calls by method name and uses scaled time, so it never fires while Time.timeScale
        // is 0.
        Invoke("ExcuteCaptureScreen", 0.2f);
    }
    /// <summary>
    /// 截屏方法
    /// </summary>
    /// <param name="camera">指定摄像机</param>
    /// <param name="rect">指定屏幕区域</param>
    private void CaptureScreen(Camera camera, Rect rect)
    {
        // 创建一个RenderTexture对象
        RenderTexture rt = new RenderTexture((int)Screen.width, (int)Screen.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        camera.targetTexture = rt;
        // Renders the camera once into rt, off screen.
        camera.Render();

        // 激活这个rt, 并从中中读取像素。
        RenderTexture.active = rt;
        // Sized to the full screen; the rect passed in from ExcuteCaptureScreen covers the same
        // area.
        Texture2D screenShot = new Texture2D((int)Screen.width, (int)Screen.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素
        screenShot.Apply();

        // 重置相关参数，以使用camera继续在屏幕上显示
        camera.targetTexture = null;
        // rt is destroyed only after the camera target and the active texture stop referring to
        // it.
        RenderTexture.active = null; // added to avoid errors
        GameObject.Destroy(rt);

        // 最后将这些纹理数据，成一个jpg图片文件 
        byte[] bytes = screenShot.EncodeToJPG();
        GameObject.Destroy(screenShot);
        // The directory is persistentDataPath plus "/ScreenShoot", created on first use.
        string filename = string.Format("{0}{1}", Application.persistentDataPath, "/ScreenShoot");
        if (!Directory.Exists(filename))
        {
            Directory.CreateDirectory(filename);
        }
        // Each capture overwrites the same screencapture.jpg.
        System.IO.File.WriteAllBytes(string.Format("{0}{1}", filename, "/screencapture.jpg"), bytes);
        GLogger.LogError(">>>>>>>>>截屏图片保存地址>>>>>>>>>：" + filename+"/screencapture.jpg");
        // Buttons reappear only once the file is written; an exception above leaves them hidden.
        IsShowButton(true);
    }
    private void ExcuteCaptureScreen()
    {
        // Captures everything the UI camera draws, over the whole screen.
        CaptureScreen(UICamera.mainCamera, new Rect(0, 0, Screen.width, Screen.height));
    }

    private void ReturnToFinishScene(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // Hides the panel instead of destroying it, so SetShowScoreContent can show it again.
        gameObject.SetActive(false);
    }
    private void ShareToWeChatFriend(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        SDKPlatformShare.GetInstance().UnityCallSDKMethod("ShareToWeChatFriend",new System.Object[] { "1" });
        // The result callback replaces any previous one and is set after the SDK call is made.
        SDKPlatformShare.GetInstance().shareToWeChatFriendResult = RewardShareToWeChatFriendResult;
    }
    private void ShareToWeChatMoments(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        SDKPlatformShare.GetInstance().UnityCallSDKMethod("ShareToWeChatMoments",new object[] { "1"});
        SDKPlatformShare.GetInstance().shareToWeChatMomentsResult = RewardShareToWeChatMomentsResult;
    }


    /// <summary>
    ///分享好友时result的回调
    /// </summary>
    /// <param name="State">result结果</param>
    private void RewardShareToWeChatFriendResult(int State)
    {
        // Only 0 and 1 show a tip; 2, which CallBack_State names cancel, and any other value show
        // nothing.
        if (State == 0)
        {
          CommonMesgTips.GetInstance().ShowTipsMsg("分享好友成功！",2f);
        }
        else if (1 == State)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享好友失败！",2f);
        }
    }
    /// <summary>
    /// 分享朋友圈时result的回调
    /// 
    /// </summary>
    /// <param name="State">result</param>
    private void RewardShareToWeChatMomentsResult(int State)
    {
        // Same codes as the friend callback, with the Moments texts.
        if (State == 0)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享朋友圈成功！",2f);
        }
        else if (1 == State)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享朋友圈失败！",2f);
        }
    }
}
