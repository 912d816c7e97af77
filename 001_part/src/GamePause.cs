/*
 * Runs the in-race pause and continue flow. The pause button opens a pause popup that stops game
 * time and mutes background audio. Resuming from that popup, or finishing the new-player guide,
 * starts a countdown animation; the countdown resumes game time when it ends. Every tenth frame,
 * Update checks for a pending game over and picks, in a fixed priority order, one of several
 * outcomes: end the run, revive the car, show a buff card, or open a buy-life window. The isPause
 * field is set while a window or card is showing, and it keeps Update from opening another one
 * until something clears it.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {
    public UIButton pause;
    public GameObject root;
    public bool isPause = false;
    public GameObject showPauseWindow;
    public GameObject BuyLife;
    public UITexture renderer;
    public GameObject isBuyWindow;


    /// <summary>
    /// Countdown frames, filled in Init from the Resources textures TimeTicker/Time1 through
    /// TimeTicker/Time21; the countdown steps through them in order.
    /// </summary>
    Texture[] numberAnim = new Texture[21];

    private float jump;
    private int index;

    private bool startGame = false;
    private float dTime = 0f;
    private float lastTime;
    /// <summary>
    /// Overwritten to 8 in Start, so each countdown frame lasts 0.125 s of real time.
    /// </summary>
    private float framesPerSecond = 4.0f;
    bool hideAferPlay = true;
    private CameraFollowCar cameraFollowCar;
    private BtcAcc btcAcc;
    private GameObject pauseBtn;
    private Transform carJump;
    private CarControlor carControlor;
    private ExtraProp extraProp;

    private GameController gameController;


    void Awake() {
        Init();
    }

    // Use this for initialization
    void Init() {
        // Reads the serialized slots 0, 1, 2 and 4 of GetCommponent; slot 3 is not read here. This
        // runs in Awake, so these references exist before any Start method runs.
        GetCommponent pausePopCo = GetComponent<GetCommponent>();
        pause = pausePopCo.GetDefaultGB<UIButton>(0);
        root = pausePopCo.defaultGameObject[1];
        showPauseWindow = pausePopCo.defaultGameObject[2];

        renderer = pausePopCo.GetDefaultGB<UITexture>(4);
        for (int i = 0; i < 21; i++) {
            numberAnim[i] = Resources.Load<Texture>(string.Format("{0}{1}{2}", "TimeTicker/", "Time", i + 1));
        }
    }

    void Start() {
        // The mediator is registered here and removed in OnDestroy, so there is only one
        // registration for each lifetime of this object.
        ApplicationFacade.GetInstance().RegisterMediator(new GamePauseMediator(GamePauseMediator.NAME, this));

        // Every lookup here needs its object to exist in the scene when Start runs; otherwise
        // GetComponent or GetChild throws. carJump is the first child of the object tagged
        // CarJump.
        gameController = GameObject.Find("GameControl").GetComponent<GameController>();
        extraProp = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
        cameraFollowCar = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<CameraFollowCar>();
        btcAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        pauseBtn = GameObject.FindGameObjectWithTag("PauseBtn");
        carJump = GameObject.FindGameObjectWithTag("CarJump").transform.GetChild(0);
        carControlor = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControlor>();

        framesPerSecond = 8f;
        lastTime = Time.realtimeSinceStartup;
        pause.GetComponent<UIEventListener>().onClick = onPauseBtn;
        ShowGuideInGame();
    }

    //引导
    void ShowGuideInGame() {
        if (UserInfos.GetInstance().isNewPlayer) {
            // Passes play as the guide's callback, so finishing the guide starts the same
            // countdown that resuming from pause starts.
            GameObject temp = NGUITools.AddToChild(gameObject, (GameObject.Instantiate(Resources.Load("Prefab/GameGuide/GuideInGameScene")) as GameObject));
            GuideInGameScene guideInGameScene = temp.GetComponent<GuideInGameScene>();
            guideInGameScene.playGameGagin = play;
        }
    }

    void OnDestroy() {
        ApplicationFacade.GetInstance().RemoveMediator(GamePauseMediator.NAME);
    }

    private void StopEffect() {
        pause.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    private void StartEffect() {
        pause.gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    void onPauseBtn(GameObject ob) {
        ShowPauseGUI();
    }

    /// <summary>
    /// The steps run in this order: click sound, pause flag, background audio muted, pause button
    /// collider disabled, looping effects stopped, popup created under root, game time paused, and
    /// finally the popup's resume callback wired to onResumeGame.
    /// </summary>
    public void ShowPauseGUI() {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        UserInfos.GetInstance().isPause = true;
        PauseBgMusic();
        StopEffect();
        AudioMngr.GetInstance().StopFlyCarEffect();
        AudioMngr.GetInstance().StopWarningEffect();
        AudioMngr.GetInstance().StopBossEffect();
        GameObject deaderWindow = ResManager.Load("Prefab/Game/GamePauseWindow");
        GameObject temp = NGUITools.AddChild(root, deaderWindow);
        GameUtils.PopupComponent(temp, null, false, 1000);
        onPauseGame();
        temp.GetComponent<GamePausePop>().resumeGame = onResumeGame;
    }

    private void PauseBgMusic() {
        // Only sets the volume to 0; GamePausePop.ResumeBgMusic restores it to 10 for each channel
        // that is switched on.
        AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 0);
        AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 0);
    }

    void onPauseGame() {
        TempValue.GetInstance().isGamePause = true;
        GameTimeManage.GetInstance().Pause();
        // Forces a garbage collection while the game is paused.
        System.GC.Collect();
    }

    /// <summary>
    /// The time argument is not used. If a buy-life window flagged itself in TempValue, the flag is
    /// cleared and no countdown starts; otherwise the countdown begins.
    /// </summary>
    void onResumeGame(float time) {
        UserInfos.GetInstance().isClickReturnBtnWhenGaming = false;
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        if (TempValue.GetInstance().isBuyLifeWindow) {
            TempValue.GetInstance().isBuyLifeWindow = false;
        } else {
            play();
        }
    }

    /// <summary>
    /// Resets the countdown to its first frame and starts the timer from the current real time. The
    /// pause button stays disabled until PlayEnd enables it again.
    /// </summary>
    public void play() {
        pause.gameObject.GetComponent<BoxCollider>().enabled = false;
        startGame = true;
        renderer.GetComponent<UITexture>().enabled = true;
        lastTime = Time.realtimeSinceStartup;
        dTime = 0.0f;
        renderer.mainTexture = numberAnim[0];
        index = 0;
    }

    private void Update() {
        Play321GoAnim();
        // The countdown advances every frame, but the game-over checks below run only on every
        // tenth frame, for example frames 10, 20 and 30.
        if (Time.frameCount % 10 != 0) return;
        // The isPause check stops this chain from opening a second window or card while one is
        // already showing. The branches are checked in priority order, and only the first one that
        // matches runs.
        if (TempValue.GetInstance().gameOver && !isPause) {
            // The run ends only when the buy-life count equals the maximum exactly.
            if (UserInfos.GetInstance().buyLifeCount == UserInfos.GetInstance().buyLifeMaxCount) {
                GameOver();
            } else if (GameBuff.GetInstance().isUsedFinialFlyCar) {
                if (GameBuff.GetInstance().anotherPlayer) {
                    ShowGameBuffAnotherPlayer();
                    // Tells the UITable on the first child to lay out the newly added buff card on
                    // its next update.
                    transform.GetChild(0).GetComponent<UITable>().repositionNow = true;
                } else {
                    HideAllGameUI();
                    PopBuyLifeWindow();
                }
            } else if (SkillConfig.GetInstance().carSkill_DeathFlyCarStatus) {  //宠物技能激活时
                // Revive path: clearing both over flags and the car's isGameOver lets play go on,
                // and the new car is spawned flying for 3.
                TempValue.GetInstance().willOver = false;
                TempValue.GetInstance().gameOver = false;
                isPause = false;
                carControlor.isGameOver = false;
                gameController.SpawnNewCarAndFly(3f);
            } else if (SkillConfig.GetInstance().carSkill_FreeRelifeStatus) {  //宠物技能激活时
                AchievementConfig.GetInstance().SetDict(20, 1);          //成就！
                // The skill flag is cleared so that this free revive can be used only once.
                SkillConfig.GetInstance().carSkill_FreeRelifeStatus = false;
                SkillConfig.GetInstance().isUseCarSkill_FreeRelifeStatus = true;
                TempValue.GetInstance().willOver = false;
                TempValue.GetInstance().gameOver = false;
                isPause = false;
                carControlor.isGameOver = false;
                gameController.SpawnNewCarAndFly(3f);
                ShowAllGameUI();
            } else if (SkillConfig.GetInstance().carSkill_AnotherPlayerStatus) { //宠物技能激活时
            } else if (GameBuff.GetInstance().finialFlyCar) {
                // Marks the final fly car as used, so a later game over takes the
                // isUsedFinialFlyCar branch above instead of this one. The fly time comes from
                // GameBuff.
                GameBuff.GetInstance().isUsedFinialFlyCar = true;
                GameBuff.GetInstance().finialedFlyCar = true;
                TaskConfig.GetInstance().SetTaskDict(24, 1);         //任务
                TaskConfig.GetInstance().SetTaskDict(30, 1);         //任务
                AchievementConfig.GetInstance().SetDict(27, 1);
                GameBuff.GetInstance().finialFlyCarState = 1;
                TempValue.GetInstance().willOver = false;
                TempValue.GetInstance().gameOver = false;
                isPause = false;
                extraProp.CheckExtraPropStatus(40008);
                gameController.SpawnNewCarAndFly(GameBuff.GetInstance().finialFlyCarTimeByProp);
            } else if (GameBuff.GetInstance().deathFlyCar && GameBuff.GetInstance().anotherPlayer) {
                GLogger.LogError("gggggggggggggggggggggggggggggggggggggggggggggggg");

                // Set before both cards are created, so neither card gets the OpenBuyLifeUI
                // callback.
                CarConfig.GetInstance().deathAndFly = true;

                ShowGameBuffDeathFlyCar();
                ShowGameBuffAnotherPlayer();
                transform.GetChild(0).GetComponent<UITable>().repositionNow = true;
            } else if (GameBuff.GetInstance().deathFlyCar) {
                ShowGameBuffDeathFlyCar();
            } else if (GameBuff.GetInstance().anotherPlayer) {
                ShowGameBuffAnotherPlayer();
            } else {
                PopBuyLifeWindow();
            }
        }
    }

    void PopBuyLifeWindow() {
        // This needs at least 30 diamonds. For example, 30 diamonds opens the buy window, and 29
        // opens the not-enough-diamonds window.
        if (UserInfos.GetInstance().diamondNum - 30 >= 0) {
            BuyLife = ResManager.Load("Prefab/Game/BuyLifeRestart");
            isBuyWindow = NGUITools.AddChild(gameObject, BuyLife);
            AudioMngr.GetInstance().StopFlyCarEffect();
        } else {
            BuyLife = ResManager.Load("Prefab/Game/DiamondIsNotEnoughToBuyLife");
            isBuyWindow = NGUITools.AddChild(gameObject, BuyLife);
            AudioMngr.GetInstance().StopFlyCarEffect();
        }

        // Pauses game time, hides the in-game controls and sets isPause, so Update will not pop
        // another window on its next check.
        TempValue.GetInstance().isGamePause = true;
        HideAllGameUI();
        GameTimeManage.GetInstance().Pause();
        isPause = true;
    }

    void ShowGameBuffDeathFlyCar() {
        // Adds a buff card under the child named Table. The card gets the buy-life callback only
        // when deathAndFly is false. gameOver stays true, and isPause blocks the Update chain
        // while the card is showing.
        GameObject obj = NGUITools.AddChild(transform.FindChild("Table").gameObject, Resources.Load("Prefab/Game/ShowClickBuff") as GameObject);
        ShowClickBuff showClickBuff = obj.GetComponent<ShowClickBuff>();
        if (CarConfig.GetInstance().deathAndFly) {
        } else {
            showClickBuff.openBuyLifetUI = OpenBuyLifeUI;
        }
        showClickBuff.SetSpriteAndTime("deathFlyCar", 5f, 5f, "死亡冲刺");
        isPause = true;
        carControlor.isGameOver = false;
        GameTimeManage.GetInstance().Pause();
    }

    void ShowGameBuffAnotherPlayer() {
        GameObject obj = NGUITools.AddChild(transform.FindChild("Table").gameObject, Resources.Load("Prefab/Game/ShowClickBuff") as GameObject);
        ShowClickBuff showClickBuff = obj.GetComponent<ShowClickBuff>();
        if (CarConfig.GetInstance().deathAndFly) {
        } else {
            showClickBuff.openBuyLifetUI = OpenBuyLifeUI;
        }

        showClickBuff.SetSpriteAndTime("anotherLife", 5f, 5f, "生命接力");
        isPause = true;
        carControlor.isGameOver = false;
        GameTimeManage.GetInstance().Pause();
    }

    /// <summary>
    /// The counter is increased before the check. With buyLifeMaxCount at 3, the first and second
    /// calls open a window, and the third call ends the run.
    /// </summary>
    public void OpenBuyLifeUI() {
        GLogger.LogError("????????????????????????????????????????????????????????????");
        UserInfos.GetInstance().recordCurrentOpenBuyLifeWindow++;
        if (UserInfos.GetInstance().recordCurrentOpenBuyLifeWindow >= UserInfos.GetInstance().buyLifeMaxCount) {
            GLogger.LogError("!!!!!!!!!!!!!!!!!>>>>>>>>>没有弹出买活界面...次数: " + UserInfos.GetInstance().recordCurrentOpenBuyLifeWindow);
            GameOver();
        } else {
            if (UserInfos.GetInstance().diamondNum - 30 >= 0) {
                BuyLife = ResManager.Load("Prefab/Game/BuyLifeRestart");
                isBuyWindow = NGUITools.AddChild(gameObject, BuyLife);
                AudioMngr.GetInstance().StopFlyCarEffect();
            } else {
                BuyLife = ResManager.Load("Prefab/Game/DiamondIsNotEnoughToBuyLife");
                isBuyWindow = NGUITools.AddChild(gameObject, BuyLife);
                AudioMngr.GetInstance().StopFlyCarEffect();
            }
        }
    }

    /// <summary>
    /// Hides the accelerate button, the pause button and the jump sprite. The pause button's
    /// collider is also disabled, so it cannot be clicked while hidden. ShowAllGameUI reverses each
    /// of these steps.
    /// </summary>
    public void HideAllGameUI() {
        btcAcc.HideBtcAcc();
        pauseBtn.GetComponent<UISprite>().enabled = false;
        pauseBtn.GetComponent<BoxCollider>().enabled = false;
        carJump.GetComponent<UISprite>().enabled = false;
    }

    public void ShowAllGameUI() {
        btcAcc.ShowBtcAcc();
        pauseBtn.GetComponent<UISprite>().enabled = true;
        pauseBtn.GetComponent<BoxCollider>().enabled = true;
        carJump.GetComponent<UISprite>().enabled = true;
    }

    void Play321GoAnim() {


        if (startGame) {
            // Uses real time, which keeps advancing while game time is paused. A new frame is
            // shown only after more than 1/framesPerSecond seconds have passed.
            dTime = Time.realtimeSinceStartup - lastTime;
            if (dTime > 1.0f / framesPerSecond) {
                dTime -= (1.0f / framesPerSecond);
                lastTime = Time.realtimeSinceStartup;
                // The ready sound plays on the frames with index 0, 5 and 10, and the go sound
                // plays when index is 16.
                if (index == 0 || index == 5 || index == 10) {
                    AudioMngr.GetInstance().PlayEffect("ready");
                }
                if (index == 16) {
                    AudioMngr.GetInstance().PlayEffect("go");

                    if (carControlor.GetComponent<CarControlor>().isFly) {
                        AudioMngr.GetInstance().PlayFlyCarEffect("GameEffect/vehicle_flying");
                    }
                }
                // index is increased before it is used. When it reaches 20 (20 + 1 >= 21), PlayEnd
                // runs, which is about 2.5 s after play at 8 frames per second.
                renderer.mainTexture = numberAnim[++index];
                if (index + 1 >= numberAnim.Length) {
                    PlayEnd();
                    if (hideAferPlay)
                        renderer.enabled = false;
                }
            }

        }
    }

    /// <summary>
    /// Ends the countdown: enables the pause button, resumes game time and clears both pause flags.
    /// </summary>
    public void PlayEnd() {
        pause.gameObject.GetComponent<BoxCollider>().enabled = true;
        startGame = false;
        GameTimeManage.GetInstance().Resume();
        TempValue.GetInstance().isGamePause = false;
        UserInfos.GetInstance().isPause = false;

        StartEffect();
        renderer.GetComponent<UITexture>().enabled = false;
    }

    /// <summary>
    /// Resumes play the same way PlayEnd does, but without the countdown and without touching the
    /// countdown texture.
    /// </summary>
    public void BuyLifeEffect() {
        GameTimeManage.GetInstance().Resume();
        TempValue.GetInstance().isGamePause = false;
        UserInfos.GetInstance().isPause = false;
        StartEffect();
    }

    /// <summary>
    /// The over flags are cleared before the GameOver scene is loaded.
    /// </summary>
    void GameOver() {
        ResetGameWillOver();
        GoGameOverScene();
    }

    public void GoGameOverScene() {
        AudioMngr.GetInstance().PlayMusic("menu");
        ChangeScene.GetInstance().Next("GameOver");
    }

    void ResetGameWillOver() {
        TempValue.GetInstance().willOver = false;
        TempValue.GetInstance().gameOver = false;
    }



}
