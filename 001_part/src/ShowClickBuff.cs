/*
 * Countdown button for a timed revive item, either deathFlyCar or anotherLife. The creator calls
 * SetSpriteAndTime to set the icon, remaining time, total time and text. Each Update then lowers
 * the time, and SetTime redraws the fill bar. A click on the icon before time runs out applies the
 * item's effect, resumes the game and restores its UI. At zero the run ends if buyLifeCount has
 * reached buyLifeMaxCount; otherwise the game pauses, a buy-life offer opens and this object is
 * destroyed.
 */
using UnityEngine;

public class ShowClickBuff : MonoBehaviour {

	public UISprite propIcon;    //道具图标按钮
	public UISlider timeLine;
	public UISprite background;
	public UISprite foreground;
	public UISprite bg;
	public UILabel seconds;
	public UILabel describe;   //文本

	private BoxCollider boxCollider;
	/// <summary>
	/// These are only defaults; SetSpriteAndTime overwrites both before the countdown starts.
	/// </summary>
	private float totalTime = 5.0f;
	private float currentTime = 5.0f;
	private CarControlor carControlor;
	/// <summary>
	/// Stays false until SetSpriteAndTime runs. While it is false, Update destroys this object, so
	/// that call must come before the first Update.
	/// </summary>
	private bool isExtraStatus = false;
	public bool isRelease = false;
	private ExtraProp extraProp;
	private GameController gameController;
	private string tempIcon = null;

    public OpenBuyLifetUI openBuyLifetUI;
    public delegate void OpenBuyLifetUI();
	// Use this for initialization
	public void Awake () {
		Init();
	}//awake

	private void Init(){
		GetCommponent getComponent = GetComponent<GetCommponent>();
		propIcon = getComponent.GetDefaultGB<UISprite>(0);
		timeLine = getComponent.GetDefaultGB<UISlider>(1);
		background = getComponent.GetDefaultGB<UISprite>(2);
		foreground = getComponent.GetDefaultGB<UISprite>(3);
		seconds = getComponent.GetDefaultGB<UILabel>(4);
		bg = getComponent.GetDefaultGB<UISprite>(5);
		describe = getComponent.GetDefaultGB<UILabel>(6);
		boxCollider = propIcon.gameObject.GetComponent<BoxCollider>(); 
	}//init

	public void SetSpriteAndTime(string spriteName , float _currentTime , float _totalTime , string content){
		isExtraStatus = true;
		tempIcon = spriteName;
		propIcon.spriteName = spriteName;
		totalTime = _totalTime;
		currentTime = _currentTime;
		// Hides the seconds label, so only the fill bar and the description show.
		seconds.enabled = false;
		describe.text = content;
	}//setsprite and time

	// Use this for initialization
	void Start () {
		// Needs an object named GameControl and objects tagged Player and ExtraProp in the scene.
		// A missing one throws here.
		gameController = GameObject.Find("GameControl").GetComponent<GameController>();
		UIEventListener.Get(propIcon.gameObject).onClick = OnClickHandler;
		carControlor = GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<CarControlor>();
		extraProp = GameObject.FindGameObjectWithTag ("ExtraProp").GetComponent<ExtraProp>();
	}//start

	private void OnClickHandler(GameObject ob){
		isRelease = true;
	}//点击

	// Update is called once per frame
	void Update () {

		if (isExtraStatus == true) {
           // The time drops by a fixed 0.02 per frame, not by Time.deltaTime, so duration follows
           // frame count: 5.0 lasts 250 frames, about 4.2 seconds at 60 fps.
           currentTime -= 0.02f;
           if (currentTime > 0.0f) {
               SetTime(currentTime);
           } else {
               // Values at or below zero are clamped to exactly 0.0 so that SetTime's == 0 check
               // takes the expiry branch.
               SetTime(0.0f);
           }
        } else {
			HideUI(false);
		}
	}//update

	/// <summary>
	/// Runs every frame while the countdown is active. Zero means expiry; any other value redraws
	/// the bar and checks for a click.
	/// </summary>
	private void SetTime(float _leftTime){
		if (_leftTime == 0) {
			// When every purchasable life is used the run ends; otherwise the game pauses and a
			// buy-life offer opens.
			if(UserInfos.GetInstance().buyLifeCount == UserInfos.GetInstance().buyLifeMaxCount){
				GameOver(); 
			} else {
				isExtraStatus = false;
				TempValue.GetInstance().isGamePause = true;
				HideUI(false);
                
                // deathAndFly chooses how the offer opens: through GamePause on the Root-tagged
                // object, otherwise through the openBuyLifetUI delegate if one is set.
                if (CarConfig.GetInstance().deathAndFly)
                {
                    GamePause gamePause = GameObject.FindGameObjectWithTag("Root").GetComponent<GamePause>();
                    gamePause.OpenBuyLifeUI();
                    GLogger.LogError("Mmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmm");
                    CarConfig.GetInstance().deathAndFly = false;
                }else{
                    GLogger.LogError("kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
                    if (openBuyLifetUI != null)
                        openBuyLifetUI();
                }
			}
		} else {
			// Example: 3.0 left of a 5.0 total fills 0.6 of the foreground.
			float per = _leftTime / totalTime;
			foreground.fillAmount = per;
			// A click only takes effect here, inside an unexpired tick; OnClickHandler, wired in
			// Start, just raises the flag.
			if(isRelease == true){
				isRelease = false;
				// An icon name other than these two applies no effect but still takes the resume
				// path below.
				switch (tempIcon){
				case "deathFlyCar":
                    CarConfig.GetInstance().deathAndFly = false;
                    TaskConfig.GetInstance().SetTaskDict(23, 1);
                    TaskConfig.GetInstance().SetTaskDict(29, 1);
                    AchievementConfig.GetInstance().SetDict(26, 1);      //死亡飞行的成就，每次使用1次+1
					GameBuff.GetInstance().deathFlyCarState = 1;
					GameBuff.GetInstance().deathFlyCar = false;
					extraProp.CheckExtraPropStatus(40005);
					GameBuff.GetInstance().isUsedDeathFlyCar = true;
					gameController.SpawnNewCarAndFly(GameBuff.GetInstance().deathFlyCarTimeByProp);
                    break;
				   case "anotherLife":
                    CarConfig.GetInstance().deathAndFly = false;
                    TaskConfig.GetInstance().SetTaskDict(26, 1);
                    TaskConfig.GetInstance().SetTaskDict(32, 1);
                    AchievementConfig.GetInstance().SetDict(28, 1);
					GameBuff.GetInstance().anotherPlayerState = 1;
					GameBuff.GetInstance().anotherPlayer = false;
					GameBuff.GetInstance().isUsedAnotherPlayer = true;
					GameBuff.GetInstance().isAnotherPlayerToShowCliffCloud = true;
					gameController.AnotherLife();
					break;
				}
               
               // Resume path: clears the over flags, shows all game UI, unpauses the GamePause two
               // levels up and clears the parent object's UITable.
               GameTimeManage.GetInstance().Resume();
               TempValue.GetInstance().gameOver = false;
               TempValue.GetInstance().willOver = false;
               transform.parent.parent.transform.GetComponent<GamePause>().ShowAllGameUI();
               transform.parent.parent.transform.GetComponent<GamePause>().isPause = false;
               isRelease = false;
               GameObject ob = transform.parent.gameObject;
               GameUtils.ClearUITableList(ob, ob.GetComponent<UITable>());

			}
		}
	}//将时间显示在slider中

	/// <summary>
	/// Destroys this buff entry. Update calls it whenever isExtraStatus is false.
	/// </summary>
	private void HideUI(bool isShow){
		GameObject.Destroy(this.gameObject);
	}

	/// <summary>
	/// Clears the pending-over flags before switching to the GameOver scene with menu music.
	/// </summary>
	private void GameOver(){
		ResetGameWillOver();
		GoGameOverScene();
	}

	public void GoGameOverScene(){
		AudioMngr.GetInstance().PlayMusic("menu");
		ChangeScene.GetInstance().Next("GameOver"); 
	}

	private void ResetGameWillOver(){
		TempValue.GetInstance().willOver = false;
		TempValue.GetInstance().gameOver = false;
	}
}//class ShowClickBuff
