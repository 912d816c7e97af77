/*
 * Task panel view. Awake takes the close button and the grid object from GetCommponent slots 0 and
 * 1. Start registers a PlayerTaskNewMediator for this view, and OnDestroy removes it by the same
 * NAME. The two delegate fields are left for other code to assign and call.
 */
using UnityEngine;


public class PlayerTaskNewView : MonoBehaviour
{
    public UIButton closeBtn;
    public GameObject Grid;
    public UIGrid grid;

    public delegate void ToCompleteHandler(int type);
    public ToCompleteHandler toCompleteHandler;

    public delegate void TaskResetState();
    public TaskResetState taskInResetState;

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getComponent = GetComponent<GetCommponent>();
        closeBtn = getComponent.GetDefaultGB<UIButton>(0);
        Grid = getComponent.defaultGameObject[1];
        // The slot-1 object must carry a UIGrid, otherwise grid is null.
        grid = Grid.GetComponent<UIGrid>();
    }

    // Use this for initialization
    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new PlayerTaskNewMediator(PlayerTaskNewMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(PlayerTaskNewMediator.NAME);
    }
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}
