/*
 * Share panel for a reward screenshot: each share button captures most of the screen to a JPG file
 * and hands off to the platform SDK share call, while the return button closes the panel. During a
 * share all three buttons are disabled and the QR code is shown so it is part of the capture;
 * GetCapture restores both after the SDK call. Results come back through callbacks set on
 * SDKPlatformShare and show a short tip.
 */
using UnityEngine;
using System.Collections;

public class RewardShare : MonoBehaviour
{
    /// <summary>
    /// Result codes are compared by their ordinal values 0, 1 and 2 against the int passed to the
    /// result callbacks.
    /// </summary>
    public enum CallBack_State
    {
        CALLBACK_SUCCESS,
        CALLBACK_FAIL,
        CALLBACK_CANCEL,
    };
    
    public UIButton returnBtn;
    public UIButton weChatFriend;
    public UIButton weChatMoments;
    public GameObject QRCode;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent comm = GetComponent<GetCommponent>();
        returnBtn = comm.GetDefaultGB<UIButton>(0);
        weChatFriend = comm.GetDefaultGB<UIButton>(1);
        weChatMoments = comm.GetDefaultGB<UIButton>(2);
        QRCode = comm.defaultGameObject[3];
    }

    private void Start()
    {
        UIEventListener.Get(returnBtn.gameObject).onClick = ReturnToFinishScene;
        UIEventListener.Get(weChatFriend.gameObject).onClick = RewardShareToWeChatFriend;
        UIEventListener.Get(weChatMoments.gameObject).onClick = RewardShareToWeChatMoments;

        //初始化。
        returnBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
        weChatFriend.gameObject.SetActive(true);
        weChatMoments.gameObject.SetActive(true);
        // Places and scales the QR code at a fixed spot for the capture, then hides it until a
        // share starts.
        QRCode.transform.localPosition = new Vector3(344.0f, 200.24f, 0.0f);
        QRCode.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
        QRCode.SetActive(false);
    }
    private void ReturnToFinishScene(GameObject ob)
    {
        DestorySelf();
    }
    private void RewardShareToWeChatFriend(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        // Disabling all buttons blocks a second share, or closing the panel, while a capture is
        // pending.
        returnBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
        weChatFriend.gameObject.GetComponent<UIButton>().isEnabled = false;
        weChatMoments.gameObject.GetComponent<UIButton>().isEnabled = false;

        //显示出二维码。
        QRCode.SetActive(true);

        // Removes an on-screen tip popup, found by its clone name, before the capture frame.
        GameObject MsgTips = GameObject.Find("MsgTips(Clone)");
        if (MsgTips != null)
        {
            Destroy(MsgTips);
        }
        StartCoroutine(GetCapture(true));
    }

    private void RewardShareToWeChatMoments(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        returnBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
        weChatFriend.gameObject.GetComponent<UIButton>().isEnabled = false;
        weChatMoments.gameObject.GetComponent<UIButton>().isEnabled = false;

        //显示出二维码。
        QRCode.SetActive(true);

        GameObject MsgTips = GameObject.Find("MsgTips(Clone)");
        if (MsgTips != null)
        {
            Destroy(MsgTips);
        }
        StartCoroutine(GetCapture(false));
    }

    //分享结果回调:微信好友
    private void RewardShareToWeChatFriendResult(int State)
    {
        // Success and failure each show a two-second tip; cancel and any other value show nothing.
        if (State == (int)CallBack_State.CALLBACK_SUCCESS)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享好友成功！", 2f);
        }
        else if (State == (int)CallBack_State.CALLBACK_FAIL)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享好友失败！", 2f);
        }
    }
    //分享结果回调:朋友圈
    private void RewardShareToWeChatMomentsResult(int State)
    {
        if (State == (int)CallBack_State.CALLBACK_SUCCESS)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享朋友圈成功！", 2f);
        }
        else if (State == (int)CallBack_State.CALLBACK_FAIL)
        {
            CommonMesgTips.GetInstance().ShowTipsMsg("分享朋友圈失败！", 2f);
        }
    }

    //截图
    IEnumerator GetCapture(bool IsWeChatFriend)
    {
        // Waits until the frame, including the just-shown QR code, has been rendered, since
        // ReadPixels must read a finished frame.
        yield return new WaitForEndOfFrame();

        // Captures the top 80% of the screen: screen y counts from the bottom, so on 1920x1080 the
        // rect starts at y 216 with height 864, skipping the bottom 216 rows.
        int w = Screen.width;
        int h = (int)(Screen.height * 0.8f);
        int StartH = (int)(Screen.height * 0.2f);

        Texture2D tx = new Texture2D(w, h, TextureFormat.RGB24, false);
        tx.ReadPixels(new Rect(0, StartH, w, h), 0, 0);//读取屏幕像素信息并存储为纹理数据  
        tx.Apply();
        byte[] val = tx.EncodeToJPG();
        Destroy(tx);
        // Each share overwrites the same screencapture.jpg under persistentDataPath, creating the
        // folder on first use.
        string mFilePath = Application.persistentDataPath + "/ScreenShoot";
        if (!System.IO.Directory.Exists(mFilePath))
        {
            System.IO.Directory.CreateDirectory(mFilePath);
        }
        //写入文件
        System.IO.File.WriteAllBytes((mFilePath + "/screencapture.jpg"), val);
        if (IsWeChatFriend)
        {
            // The SDK method is called by name with one string argument; the result callback is
            // assigned right after the call.
            SDKPlatformShare.GetInstance().UnityCallSDKMethod("ShareToWeChatFriend", new object[] { "2" });
            SDKPlatformShare.GetInstance().shareToWeChatFriendResult = RewardShareToWeChatFriendResult;
        }
        else
        {
            SDKPlatformShare.GetInstance().UnityCallSDKMethod("ShareToWeChatMoments", new object[] { "2" });
            SDKPlatformShare.GetInstance().shareToWeChatMomentsResult = RewardShareToWeChatMomentsResult;
        }
        // The buttons come back and the QR code hides right after the SDK call, without waiting
        // for the share result.
        returnBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
        weChatFriend.gameObject.GetComponent<UIButton>().isEnabled = true;
        weChatMoments.gameObject.GetComponent<UIButton>().isEnabled = true;
        QRCode.SetActive(false);
    }

    /// <summary>
    /// Plays the button sound and destroys the panel; the return button uses this too.
    /// </summary>
    public void DestorySelf()
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        Destroy(gameObject);
    }

}
