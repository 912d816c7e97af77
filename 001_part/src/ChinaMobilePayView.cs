/*
 * Pay popup view that holds a shop item's id, type and price, and takes its close and pay buttons
 * from GetCommponent slots 0 and 1 in Awake. Start sets isClick to true and registers the view's
 * mediator with the facade under the mediator's NAME, and OnDestroy removes it by that same name.
 */
using UnityEngine;

public class ChinaMobilePayView : MonoBehaviour {

	//商品id
	public int shopId;

	//商品类型
	public byte shopType;

	public int shopPrice;

	public UIButton closeBtn;

	public UIButton messagePay;
	
	public bool isClick = false;

	public void SetValue (int _shopId, byte _shopType)
	{
		shopId = _shopId;
		shopType = _shopType;
	}

	public void SetPriceValue(int _shopId, int _shopPrice, byte _shopType)
	{
		shopId = _shopId;
		shopPrice = _shopPrice;
		shopType = _shopType;
	}
	
	void Awake ()
	{
		Init ();
	}

	void Init() {
		GetCommponent mComp = GetComponent<GetCommponent>();
		this.closeBtn = mComp.GetDefaultGB<UIButton>(0);
		this.messagePay = mComp.GetDefaultGB<UIButton>(1);
	}

	void Start()
	{
		isClick = true;
		ApplicationFacade.GetInstance().RegisterMediator(new ChinaMobilePayViewMediator(ChinaMobilePayViewMediator.NAME, this));
	}

	void OnDestroy()
	{
		ApplicationFacade.GetInstance().RemoveMediator (ChinaMobilePayViewMediator.NAME);
	}

	public void DestorySelf()
	{
		Destroy (gameObject);
	}
}
