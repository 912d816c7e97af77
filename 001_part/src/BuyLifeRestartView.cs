/*
 * Drives the buy-life dialog. Awake pulls its buttons, label and parent object from GetCommponent
 * slots 0 to 3. Start marks the window as open, finds the game controller, camera, car and HUD
 * objects by name and tag, writes the prompt, and registers a BuyLifeRestartMediator bound to this
 * view. The two ShowGame methods restore the in-game HUD, and OnDestroy removes the mediator
 * again.
 */
using UnityEngine;

public class BuyLifeRestartView : MonoBehaviour {

    public UIButton Yes;
    public UIButton No;

    public UILabel content;

    public CameraFollowCar cameraFollowCar;
	public BtcAcc btcAcc;
	private GameObject pauseBtn;
	private Transform carJump;
	public ShowBuffRoot showBuffRoot;
	public ExtraProp carFlyAnim;

    public CarControlor tempCarControlor;

	public GameController gameController;
	public GameObject parent;
    private void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent>();
		// Slot indices are fixed: 0 Yes, 1 No, 2 label, 3 parent. Awake runs before Start, so
		// content is already set when Start writes its text.
		Yes = gc.GetDefaultGB<UIButton>(0);
		No = gc.GetDefaultGB<UIButton>(1);
		content = gc.GetDefaultGB<UILabel>(2);
		parent = gc.defaultGameObject[3];
	}

    void Start()
    {
		UserInfos.GetInstance().recordCurrentOpenBuyLifeWindow = 0;
		TempValue.GetInstance().isBuyLifeWindow = true;
		gameController = GameObject.Find("GameControl").GetComponent<GameController>();
        ApplicationFacade.GetInstance().RegisterMediator(new BuyLifeRestartMediator(BuyLifeRestartMediator.NAME, this));

        // Each tag lookup assumes the tagged object exists; FindGameObjectWithTag returns null
        // otherwise and the chained call throws.
        cameraFollowCar = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<CameraFollowCar>();
		tempCarControlor = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarControlor> ();


		btcAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
		showBuffRoot = GameObject.FindGameObjectWithTag("ShowBuff").GetComponent<ShowBuffRoot>(); ;
		pauseBtn = GameObject.FindGameObjectWithTag("PauseBtn");
		carJump = GameObject.FindGameObjectWithTag("CarJump").transform.GetChild(0);
		carFlyAnim = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
		
		// The text uses NGUI markup: [b] for bold, and a hex color tag around the cost segment
		// closed by [-].
		content.text = string.Format("{0}{1}{2}", "[b]" + "是否花费", "[" + "b6ff00" + "]" + "30钻" + "[-]" + "", "原地复活？[-]");
		
		
		System.GC.Collect();
    }

	public void ShowGameUI(){
		btcAcc.ShowBtcAcc();
		pauseBtn.GetComponent<UISprite>().enabled = true;
		pauseBtn.GetComponent<BoxCollider>().enabled = true;
		carJump.GetComponent<UISprite>().enabled = true;
	}

	public void ShowGameUIWhenCarDeadFly(){
		// Same HUD restore as ShowGameUI: acceleration button, pause sprite and collider, jump
		// sprite.
		btcAcc.ShowBtcAcc();
		pauseBtn.GetComponent<UISprite>().enabled = true;
		pauseBtn.GetComponent<BoxCollider>().enabled = true;
		carJump.GetComponent<UISprite>().enabled = true;
    }

    void OnDestroy()
    {
		ApplicationFacade.GetInstance().RemoveMediator(BuyLifeRestartMediator.NAME);
    }
}
