/*
 * Buff purchase popup whose caller sets Id, Count and buffType. Awake takes its no, yes and
 * content widgets by index, Start registers ConfirmBuyBuffMediator, DestorySelf goes through
 * GameUtils.removePopupComponent, and OnDestroy unregisters the mediator.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ConfirmBuyBuffView : MonoBehaviour
{
    public UIButton no;
    public UIButton yes;
    public UILabel content;
    public int Id = 0;
    public int Count = 0;
    public int buffType = 0;

    void Awake()
    {
        Init();
    }
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        no = getCommponent.GetDefaultGB<UIButton>(0);
        yes = getCommponent.GetDefaultGB<UIButton>(1);
        content = getCommponent.GetDefaultGB<UILabel>(2);
    }
	void Start()
	{
        ApplicationFacade.GetInstance().RegisterMediator(new ConfirmBuyBuffMediator(ConfirmBuyBuffMediator.NAME, this));
	}

    public void DestorySelf()
    {
        GameUtils.removePopupComponent(this.gameObject);
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(ConfirmBuyBuffMediator.NAME);
    }

}
