/*
 * One reward cell in a gift row. Awake collects the icon, name, count and plus-sign widgets, and
 * Start registers a mediator that OnDestroy removes. SetValue picks the pet or prop table by
 * reward type and shows the count, shortened at ten thousand. It also toggles the plus sign.
 */
using UnityEngine;


public class GiftRewardItemElement : MonoBehaviour 
{
	public UISprite GiftRewardItemElementIcon;
	
	public UILabel GiftRewardItemElementName;
	
	public UILabel GiftRewardItemElementNum;
	
	public UISprite GiftRewardItemElementAdd;
	
	[HideInInspector]
	public UIAtlas uiatlas;
	private string[] Symbol = new string[]{"X","/","万"};
	
	void Awake()
	{
		Init ();
	}
	
	/// <summary>
	/// The GetCommponent slots 0 to 3 must hold icon, name, count and plus sprite in that order,
	/// because each one is fetched by index and cast.
	/// </summary>
	void Init()
	{
		GetCommponent GetUIObject = gameObject.GetComponent<GetCommponent>();
		
		GiftRewardItemElementIcon = GetUIObject.GetDefaultGB<UISprite>(0);
		
		GiftRewardItemElementName = GetUIObject.GetDefaultGB<UILabel>(1);
		
		GiftRewardItemElementNum = GetUIObject.GetDefaultGB<UILabel>(2);
		
		GiftRewardItemElementAdd = GetUIObject.GetDefaultGB<UISprite>(3);
		
	}
	
	
	void Start () 
	{
		ApplicationFacade.GetInstance().RegisterMediator(new GiftRewardItemElementMediator(GiftRewardItemElementMediator.NAME, this));
	}
	
	void OnDestroy () 
	{
		ApplicationFacade.GetInstance().RemoveMediator(GiftRewardItemElementMediator.NAME);
	}


	public void SetValue(int RewardType,int RewardTypeToId, int RewardTypeToNum, bool IsAdd)
	{
		switch (RewardType) {
		
		// Type 3 reads the pet table; every other type is treated as a prop id.
		case 3:
			PetEntiy PetEntity  = PetParseXml.GetPetEntityById (RewardTypeToId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GiftRewardItemElementIcon.atlas = uiatlas;
			GiftRewardItemElementIcon.spriteName = PetEntity.PetIcon;
			GiftRewardItemElementName.text = PetEntity.PetName;
			break;
		default:
			Prop PropEntity = NewPropParseXML.GetPropById (RewardTypeToId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GiftRewardItemElementIcon.atlas = uiatlas;
			GiftRewardItemElementIcon.spriteName = PropEntity.icon;
			GiftRewardItemElementName.text = PropEntity.propName;
			break;
			
		}
		
		// Integer division drops the remainder, so 25000 shows as 2万 and 9999 shows as 9999.
		if(RewardTypeToNum >= 10000)
		{
			RewardTypeToNum = RewardTypeToNum / 10000;
			GiftRewardItemElementNum.text = RewardTypeToNum.ToString() + Symbol[2];
		}else{
			GiftRewardItemElementNum.text = RewardTypeToNum.ToString ();
		}	
		// The caller passes false for the last cell so that no trailing plus sign appears.
		GiftRewardItemElementAdd.gameObject.SetActive(IsAdd);
	}




}
