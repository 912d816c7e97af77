/*
 * Shows one shop entry built from a Prop: its name, price, icon and description, an icon for the
 * currency it costs, and an optional count badge. Awake takes the widgets by index from
 * GetCommponent. propId keeps the id of the shown prop so that other code can read which item this
 * entry is for.
 */
using UnityEngine;

public class ShopListView : MonoBehaviour {

	public UISprite icon;
	public UISprite currencyIcon;
	public UILabel name;
	public UILabel price;
	public UIButton buyBtn;
	public UILabel countLabel;
    public UISprite backgroundIcon;
    public UILabel content;

	[HideInInspector]
	public int propId;
	[HideInInspector]
    public int flag = 1;
	public int tempCount = 0;

    private void Awake() {
		Init();
    }

    private void Init() {
        var gc = this.gameObject.GetComponent<GetCommponent>();
        icon = gc.GetDefaultGB<UISprite>(0);
        currencyIcon = gc.GetDefaultGB<UISprite>(1);
        name = gc.GetDefaultGB<UILabel>(2);
        price = gc.GetDefaultGB<UILabel>(3);
        buyBtn = gc.GetDefaultGB<UIButton>(4);
		countLabel = gc.GetDefaultGB<UILabel>(5);
        backgroundIcon = gc.GetDefaultGB<UISprite>(6);
        content = gc.GetDefaultGB<UILabel>(7);
    }

    public void SetShopDetails(Prop prop) {
        this.propId = prop.propId;
        this.name.text = prop.propName;
        this.price.text = prop.price.ToString();
        this.icon.spriteName = prop.icon;
        this.content.text = prop.description;

        //根据购买类型显示对应的icon
        if (prop.currency == "1")
        {
			currencyIcon.spriteName = NewPropParseXML.GetPropById(1).icon;

        } else if (prop.currency == "2")
        {
			currencyIcon.spriteName = NewPropParseXML.GetPropById(2).icon;
		}
    }

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// A count of zero hides the label and its background, but it still writes "0" into the label
	/// and into tempCount.
	/// </summary>
	public void ShowBuffCountIcon(int _count){
		if(_count == 0){
			IsShowBuffCountIcon(false,_count);
		}else{
			IsShowBuffCountIcon(true,_count);
		}
	}

	private void IsShowBuffCountIcon(bool isShow,int _count){

		countLabel.enabled = isShow;
        tempCount = _count;
		countLabel.text = tempCount.ToString();
		this.backgroundIcon.enabled = isShow;
	}

	private void OnDestroy(){

	}
}
