/*
 * Holds the sign-in panel's widgets, creating SignInMediator on Start and removing it on destroy.
 * The mediator fills SignInGrid with day cells and calls SetSignInChecked and ShowSignInCount. The
 * two delegate fields decide whether the panel closes after a sign-in or from the close button.
 */
using UnityEngine;



public class SignInView : MonoBehaviour {
    public UIButton CloseBtn;
    public UILabel SigInNum;
    public GameObject SignInGrid;
    [HideInInspector]
    public UIAtlas uiatlas;

    public enum SignIn_Type
    {
        SIGNIN_CHECKED = 1,
    }

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent getCommpont = gameObject.GetComponent<GetCommponent>();
        CloseBtn = getCommpont.GetDefaultGB<UIButton>(0);
        SigInNum = getCommpont.GetDefaultGB<UILabel>(1);
        SignInGrid = getCommpont.defaultGameObject[2];
    }

    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new SignInMediator(SignInMediator.NAME, this));
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(SignInMediator.NAME);
    }

    public void SetSignInChecked()
    {
        // Child i is treated as day i + 1, so the grid's child order must stay as LoadSignInItem
        // built it.
        int count = SignInGrid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            SignInItemView temp = SignInGrid.transform.GetChild(i).GetComponent<SignInItemView>();
            byte times = (byte)(i + 1);
            temp.SetChecked(times);
        }
        ShowSignInCount();
    }
    public void ShowSignInCount()
    {
        SigInNum.text = UserInfos.GetInstance().signInCount.ToString();
    }

    public delegate void ShowReward();
    public ShowReward SignInShowReward;

    public delegate void SignInResetState();
    public SignInResetState signInResetState;

    /// <summary>
    /// Destroying the object triggers OnDestroy, which removes the mediator registered in Start.
    /// </summary>
    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }
}
