/*
 * Quit confirmation dialog. Awake fills two labels and two sprites from GetCommponent slots 0–3.
 * Start pauses game time, sets the pause flag, writes the prompt, wires the no and yes clicks and
 * stops the flying-car and boss sounds. Choosing no restores the pause state that fits the current
 * game situation, restarts the flying sound when needed and destroys the dialog; choosing yes
 * calls Application.Quit.
 */
using UnityEngine;


public class QuitGame : MonoBehaviour {

    public UILabel content;
    public UILabel childContent;

    public UISprite no;
    public UISprite yes;

	// Use this for initialization
	void Awake () {
        Init();
	}

    void Init()
    {
        GetCommponent tempContent = GetComponent<GetCommponent>();
        content = tempContent.GetDefaultGB<UILabel>(0);
        childContent = tempContent.GetDefaultGB<UILabel>(1);
        no = tempContent.GetDefaultGB<UISprite>(2);
        yes = tempContent.GetDefaultGB<UISprite>(3);
    }

    void Start()
    {
        GameTimeManage.GetInstance().Pause();

        TempValue.GetInstance().isGamePause = true;
        
        content.text = "您确定要退出游戏吗？";

        UIEventListener.Get(no.gameObject).onClick = ReturnGame;
        UIEventListener.Get(yes.gameObject).onClick = QuitCurrentGame;

        AudioMngr.GetInstance().StopFlyCarEffect();

        AudioMngr.GetInstance().StopBossEffect();

    }
    // 退出游戏界面
    private void ReturnGame(GameObject ob)
    {

        // The checks run in order and the first match wins. With willOver and gameOver play
        // resumes, with gameOver and the buy-life window open it stays paused, and with a player
        // pause it stays paused at timeScale 0; otherwise play resumes.
        TempValue.GetInstance().isQuitGame = false;
        if (TempValue.GetInstance().willOver && TempValue.GetInstance().gameOver)
        {
            TempValue.GetInstance().isGamePause = false;
            GameTimeManage.GetInstance().Resume();
        }
        else if (TempValue.GetInstance().gameOver  && TempValue.GetInstance().isBuyLifeWindow)
        {
            TempValue.GetInstance().isGamePause = true;
            GameTimeManage.GetInstance().Pause();
        }

        else if (UserInfos.GetInstance().isPause)
        {
            TempValue.GetInstance().isGamePause = true;
            Time.timeScale = 0;
            GameTimeManage.GetInstance().Pause();
        }
        else
        {
            TempValue.GetInstance().isGamePause = false;
            GameTimeManage.GetInstance().Resume();
        }
        

        // The flying sound comes back only if the Player's CarControlor reports flying and
        // timeScale is exactly 1, so it stays off in the branch that sets timeScale to 0.
        GameObject obj = GameObject.FindGameObjectWithTag("Player");
        if (obj != null)
        {
            bool isflyCar = obj.GetComponent<CarControlor>().isFly;
            if (isflyCar && Time.timeScale == 1)
            {
                AudioMngr.GetInstance().PlayFlyCarEffect("GameEffect/vehicle_flying");
            }

        }

        Destroy(gameObject);
    }


    /// <summary>
    /// Sets the boss sound to loop; each land-type case then breaks without further action.
    /// </summary>
    private void PlayBossWinEffect()  
    {
        AudioMngr.GetInstance().bossEffect.loop = true;
        switch (TempValue.GetInstance().curLandType)
        {
            // 一期主城地面
            case (int)LevelCommonKey.CityLand:
                break;
            // 一期飞天
            case (int)LevelCommonKey.SkyLand:
                break;
            // 二期太空
            case (int)LevelCommonKey.XBoss2SpaceLand:
                break;
            case (int)LevelCommonKey.XBoss3SpaceLand:
                break;
        }
    }

    void QuitCurrentGame(GameObject ob)
    {
        TempValue.GetInstance().isQuitGame = false;
        TempValue.GetInstance().isGamePause = true;
        GameTimeManage.GetInstance().Resume();
        Application.Quit();
    }
}
