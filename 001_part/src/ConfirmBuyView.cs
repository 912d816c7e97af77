/*
 * Prop unlock popup. SetPropID stores the id and builds the prompt from the prop's NewPropParseXML
 * entry, picking a currency word and a category word. Start registers ConfirmBuyMediator,
 * DestorySelf removes the popup through GameUtils, and OnDestroy unregisters the mediator.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ConfirmBuyView : MonoBehaviour
{
    public UIButton no;
    public UIButton yes;
    public UILabel content;
    private Prop prop;
    public int Id = 0;
    public int Count = 0;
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
        ApplicationFacade.GetInstance().RegisterMediator(new ConfirmBuyMediator(ConfirmBuyMediator.NAME, this));
	}

    /// <summary>
    /// Must be called after Awake, since SetContent writes to content.
    /// </summary>
    public void SetPropID(int propId)
    {
        Id = propId;
        SetLabelContent(Id);
    }
    void SetLabelContent(int propId)
    {
        prop = NewPropParseXML.GetPropById(propId);
        // Only currency "1" or "2" builds a prompt; any other value leaves the label text
        // unchanged.
        if (prop.currency == "1")
        {
            string name = "玉米解锁";
            SetContent(propId, name);
        }
        else if (prop.currency == "2")
        {
            string name = "钻石解锁";
            SetContent(propId , name);
        }
    }
    void SetContent(int propId, string name)
    {
        // The id range picks the category word: 10001–10006, 20001–20011 and 30001–30006 each get
        // their own. For example, 20005 uses the second format. Ids outside all three ranges leave
        // the label unchanged.
        if (propId >= 10001 && propId <= 10006)
        {
            content.text = string.Format("{0}{1}{2}{3}{4}{5}", "确定花费", prop.price, name,"角色", prop.propName, "?");
        }
        else if (propId >= 20001 && propId <= 20011)
        {
            content.text = string.Format("{0}{1}{2}{3}{4}{5}", "确定花费", prop.price, name, "车子", prop.propName, "?");
        }
        else if (propId >= 30001 && propId <= 30006)
        {
            content.text = string.Format("{0}{1}{2}{3}{4}{5}", "确定花费", prop.price, name, "轮胎", prop.propName, "?");
        }
    }

    public void DestorySelf()
    {
        GameUtils.removePopupComponent(this.gameObject);
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(ConfirmBuyMediator.NAME);
    }

}
