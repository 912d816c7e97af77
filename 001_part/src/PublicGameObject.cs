/*
 * Persistent root object. Awake caps the frame rate, exposes this component as pgo and creates a
 * ParserRegister. Start registers PublicGameObjectMediator and keeps the object across scene
 * loads. sendToSever fetches the HeartProxy and sends a Heart every 10 seconds unless paused. Each
 * frame, Update pumps the socket's queued responses and handles the Escape key on Android and the
 * OS X editor.
 */
using UnityEngine;
using System;
public class PublicGameObject : MonoBehaviour
{
    public static PublicGameObject pgo = null;
    public HeartProxy proxys = null;
   
    void Awake()
    {
        Application.targetFrameRate = 60;
        pgo = this.gameObject.GetComponent<PublicGameObject>();
        new ParserRegister();
    }

    // Use this for initialization
    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new PublicGameObjectMediator(PublicGameObjectMediator.NAME, this));
        // Keeps this object alive across scene loads, so the heartbeat and socket pumping
        // continue.
        DontDestroyOnLoad(this.gameObject);
    }

    public void sendToSever()
    {
        proxys = ApplicationFacade.GetInstance().RetrieveProxy(HeartProxy.NAME) as HeartProxy;
        // The proxy is fetched before the repeating call begins; the first call runs at once, then
        // every 10 seconds.
        InvokeRepeating("HeartProxyMessage" ,0 ,10);
    }

    public void HeartProxyMessage()
    {
        // The flag skips a beat without cancelling the repeating invoke, so sending resumes once
        // it is cleared.
        if (!UserInfos.GetInstance().isStopSendHeart)
        {
            Heart _hp = new Heart();
            proxys.SendHeart(_hp);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so queued socket responses are handled on the main thread.
        NetworkSocket.GetInstance().trggleResponseMsg();
        CheckCurrentPlatform();
    }

    void CheckCurrentPlatform()
    {
        //安卓返回键及编辑器上的检测
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Both flags stop repeated handling while the pause screen or the quit flow is
                // already open.
                if (!TempValue.GetInstance().isQuitGame && !UserInfos.GetInstance().isClickReturnBtnWhenGaming)
                {
                    System.GC.Collect();
                    // In "TestGame" Escape opens the pause screen; in "Loading" it is ignored; in
                    // any other scene it starts the quit flow.
                    if (Application.loadedLevelName == "TestGame")
                    {
                        UserInfos.GetInstance().isClickReturnBtnWhenGaming = true;
                        GameObject.FindGameObjectWithTag("Root").GetComponent<GamePause>().ShowPauseGUI();
                    }
                    else if (Application.loadedLevelName != "Loading")
                    {
                        TempValue.GetInstance().isQuitGame = true;
                        if (PlatformUserInfos.GetInstance().isPlatformLogin)
                        {
                            GLogger.LogError(">>>>>>>>>>>>>>>调用第三方退出接口>>>>>>>>>>>>>>>>>>>>>>>");
                            PlatformUserInfos.GetInstance().UnityCallSDKMethod("quitGame");
                        }
                        else
                        {
                            // Without a platform login, a QuitGame prefab is added under this
                            // object's parent instead of calling the SDK.
                            GameObject quit = ResManager.Load("Prefab/QuitGame/QuitGame");
                            GameObject temp = NGUITools.AddChild(transform.parent.gameObject, quit);
                        }
                    }
                }
            }
        }

    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(PublicGameObjectMediator.NAME);
    }
}
