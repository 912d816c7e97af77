/*
 * A dialog offering a revive for diamonds when a life is needed. Start marks the window as open,
 * registers its mediator and finds the game controller, camera and in-game buttons through scene
 * names and tags. ShowGameUI lets the mediator show those buttons again, and OnDestroy unregisters
 * the mediator.
 */
using UnityEngine;

public class DiamondIsNotEnoughToBuyLife : MonoBehaviour
{
    public UIButton Yes;
    public UIButton No;
    public UILabel content;

    public CameraFollowCar cameraFollowCar;
    public GameController gameController;

    private BtcAcc btcAcc;
    private GameObject pauseBtn;
    private Transform carJump;

	public DiamondIsNotEnoughToBuyLife()
	{

	}

	void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent getCommponentTool = GetComponent<GetCommponent> ();
		Yes = getCommponentTool.GetDefaultGB<UIButton> ((int)BuyLifeEnum.Yes);
		No = getCommponentTool.GetDefaultGB<UIButton> ((int)BuyLifeEnum.No);
		content = getCommponentTool.GetDefaultGB<UILabel> ((int)BuyLifeEnum.Content);
	}

    private void Start()
    {
        // Set to true here and not reset anywhere in this class.
        TempValue.GetInstance().isBuyLifeWindow = true;
        ApplicationFacade.GetInstance().RegisterMediator(new DiamondIsNotEnoughToBuyLifeMediator(DiamondIsNotEnoughToBuyLifeMediator.NAME, this));

        gameController = GameObject.Find("GameControl").GetComponent<GameController>();
        cameraFollowCar = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<CameraFollowCar>();
        btcAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();
        pauseBtn = GameObject.FindGameObjectWithTag("PauseBtn");
        // Takes the first child of the "CarJump" object, so that object must have at least one
        // child with a UISprite.
        carJump = GameObject.FindGameObjectWithTag("CarJump").transform.GetChild(0);

        content.text = string.Format("{0}{1}{2}", "[b]是否花费", "[b6ff00]30钻[-]", "原地复活？[-]");
    }

    /// <summary>
    /// Uses the references found in Start, so it must not be called before Start has run.
    /// </summary>
    public void ShowGameUI()
    {
        btcAcc.ShowBtcAcc();
        pauseBtn.GetComponent<UISprite>().enabled = true;
        pauseBtn.GetComponent<BoxCollider>().enabled = true;
        carJump.GetComponent<UISprite>().enabled = true;
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(DiamondIsNotEnoughToBuyLifeMediator.NAME);
    }
}
