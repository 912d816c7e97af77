/*
 * One selectable equipment cell. Awake fetches its widgets by index, and Start registers
 * ClickEquipmentItemMediator and hooks clicks on the propName sprite. SetValue fills the id,
 * count, icon and count label. SetBuyStatus swaps the notBuy and Buy markers. A click records
 * propNowId, increments clickInBuffTimes and reports the item id, equipType and bought state
 * through tempItemId.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ClickEquipmentItem : MonoBehaviour 
{
    public UISprite propName;
    public UISprite notBuy;
    public int itemId;
    public int count;
    public bool isBuyed = false;
    public int equipType;
    public UILabel buffNum;
    public UISprite selected;
    public UISprite defaultBg;
    public int firstClickItem;
    public UISprite Buy;

    /// <summary>
    /// changeSelected is true when the clicked item has not been bought.
    /// </summary>
    public delegate void EquipmentItemsHandler(int propId, int type, bool changeSelected);

    public EquipmentItemsHandler tempItemId;

    void Awake()
    {
        Init();
    }
    void Init()
    {
        GetCommponent getCommponent = GetComponent<GetCommponent>();
        propName = getCommponent.GetDefaultGB<UISprite>(0);
        notBuy = getCommponent.GetDefaultGB<UISprite>(1);
        buffNum = getCommponent.GetDefaultGB<UILabel>(2);
        selected = getCommponent.GetDefaultGB<UISprite>(3);
        defaultBg = getCommponent.GetDefaultGB<UISprite>(4);
        Buy = getCommponent.GetDefaultGB<UISprite>(5);
    }
    void Start()
    {
        // Every cell registers and, in OnDestroy, removes the mediator under the same NAME.
        ApplicationFacade.GetInstance().RegisterMediator(new ClickEquipmentItemMediator(ClickEquipmentItemMediator.NAME, this));
        UIEventListener.Get(propName.gameObject).onClick = ClickItemHandler;
    }

    void ClickItemHandler(GameObject gb)
    {
        //protect show Buy
        bool isChangeSelected = false;
        TempValue.GetInstance().clickInBuffTimes++;
        if (!isBuyed)
        {
            // isChangeSelected always ends up as !isBuyed.
            isChangeSelected = true;
        }
        else
        {
            isChangeSelected = false;
        }
        UserInfos.GetInstance().propNowId = itemId;

        if (tempItemId != null)
        {
            tempItemId(itemId, equipType, isChangeSelected);
        }

    }
    public void SetBuyStatus(bool buyed)
    {
        isBuyed = buyed;
        // notBuy is shown when buyed is true and Buy when it is false.
        notBuy.gameObject.SetActive(buyed);
        //protect show Buy
        Buy.gameObject.SetActive(!buyed);
    }

    public void SetValue(Prop pp, int type)
    {
        itemId = pp.propId;
        count = pp.count;
        // The icon comes from the NewPropParseXML table, so it must be loaded before SetValue
        // runs.
        propName.spriteName = NewPropParseXML.GetPropById(itemId).icon;

            // The text is the count in both branches; only the colour differs, red for 0 and blue
            // otherwise.
            if (pp.count == 0)
            {
                buffNum.text = pp.count.ToString();
                buffNum.color = Color.red;
            }
            else
            {
                buffNum.text = pp.count.ToString();
                buffNum.color = Color.blue;
            }

        equipType = type;
    }

    public void SetSelectedStatus(bool IsSelected)
    {
        selected.gameObject.SetActive(IsSelected);
        // Both the GameObject and the sprite component are toggled.
        selected.enabled = IsSelected;
    }
    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(ClickEquipmentItemMediator.NAME);
    }

}
