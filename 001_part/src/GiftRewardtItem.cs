/*
 * Fills one gift row for gift bag types 2, 3 and 4, and ignores any other type. SetValue loads
 * that type's config by id and sets the button state from the matching UserInfos list. It then
 * rebuilds the reward grid with one GiftRewardItemElement per reward and writes the title by
 * replacing placeholders. Init runs in Awake, so the widgets exist before SetValue is called.
 * UpdateGetReward switches the row to claimed after a claim.
 */
using UnityEngine;
using LitJson;

public class GiftRewardtItem : MonoBehaviour {
	//不同类型的礼包选择1到3个奖励物品或宠物
	public GameObject GiftRewardItemGrid;

	public UIButton GetRewardBtn;

	public UILabel GittRewardTitle;

	public UISprite Complete;

	public UIButton ToCompleteBtn;

	public int itemId;

	/// <summary>
	/// These values are compared with the state ints held in the UserInfos gift lists, so they must
	/// keep the same numbering as that data.
	/// </summary>
	public enum Gift_GetReward_Mode{
		GETREWARD_MODE_UNCLAIMED = 0, //去完成
		GETREWARD_MODE_GET = 1,				  //领取
		GETREWARD_MODE_GOT =2				  //已领取
	}

	void Awake()
	{
		Init ();
	}

	#region 实例化组件
	/// <summary>
	/// Slot 0 is read raw as the grid object, while slots 1 to 4 are cast to button, label, sprite
	/// and button. The prefab order has to match.
	/// </summary>
	private void Init()
	{
		GetCommponent GetUIObject = this.GetComponent<GetCommponent>();
		GiftRewardItemGrid = GetUIObject.defaultGameObject[0];
		GetRewardBtn = GetUIObject.GetDefaultGB<UIButton>(1);
		GittRewardTitle = GetUIObject.GetDefaultGB<UILabel>(2);
		Complete = GetUIObject.GetDefaultGB<UISprite>(3);
		ToCompleteBtn = GetUIObject.GetDefaultGB<UIButton>(4);
	}
	#endregion

	void Start () 
	{
		ApplicationFacade.GetInstance().RegisterMediator(new GiftRewardtItemMediator(GiftRewardtItemMediator.NAME, this));
	}

	void OnDestroy () 
	{
		ApplicationFacade.GetInstance().RemoveMediator(GiftRewardtItemMediator.NAME);
	}

	public void SetValue(int GiftBagtype,int id)
	{
		// The element prefab is loaded once per call and then reused for every reward child.
		GameObject prefab = ResManager.Load("Prefab/Main/GiftBagSystem/GiftRewardItemElement");
		
		// itemId must be stored before SetGetReward, because that method matches the UserInfos
		// entries against this field.
		itemId = id;
		
		if (GiftBagtype == 2) {
			TopUpGiftBagEntity topUpGiftBagEntity = TopupGiftBagParseXML.GetTopUpGiftBagEntityById(itemId);

			// If no entry has this id, SetCompletedState is not called and the buttons keep their
			// previous visibility.
			SetGetReward(GiftBagtype);
		
			// Old children are cleared first, so calling SetValue again replaces the rewards
			// instead of adding more.
			GameUtils.ClearUIGrideList(GiftRewardItemGrid,GiftRewardItemGrid.GetComponent<UIGrid>());
			
		
			int TopUpGiftBagRewardListNum = topUpGiftBagEntity.TopUpGiftBagReward.Count;

			for (int i = 0;i < TopUpGiftBagRewardListNum;i++){
		
				bool IsAdd = true;

				// Only the last reward loses its plus sign. For example, with 3 rewards, cells 0
				// and 1 show it and cell 2 does not.
				if(TopUpGiftBagRewardListNum == (i+1))
				{
					IsAdd = false;
				}

				TopUpGiftBagRewardVO topUpGiftBagReward = topUpGiftBagEntity.TopUpGiftBagReward[i];

				GameObject item = NGUITools.AddChild(GiftRewardItemGrid, prefab);

				GiftRewardItemElement giftRewardItemElement = item.GetComponent<GiftRewardItemElement>();


				
				giftRewardItemElement.SetValue(topUpGiftBagReward.TopUpGiftBagRewardType,topUpGiftBagReward.TopUpGiftBagRewardId,
				                               topUpGiftBagReward.TopUpGiftBagRewardNum,IsAdd);
				                          
				// The grid is repositioned after each child is added, so the layout is correct
				// after the final pass.
				GiftRewardItemGrid.GetComponent<UIGrid>().Reposition(); 
			
			
			}
		
			string title = "[b]累计充值[bb0196]Y[-]钻石[-]";
			// Y becomes the diamond amount. For example, 100 gives the text 累计充值100钻石 with the
			// number coloured.
			string SubTitle = title.Replace("Y", topUpGiftBagEntity.TopupDiamondNum.ToString());
			GittRewardTitle.text = SubTitle;

		}else if(GiftBagtype ==3){

				UpgradeGiftBagEntity upgradeGiftBag = UpgradeGiftBagParseXML.GetUpgradeGiftBagEntityById(itemId);
				
				
				//设置完成状态
				SetGetReward(GiftBagtype);
				
				GameUtils.ClearUIGrideList(GiftRewardItemGrid,GiftRewardItemGrid.GetComponent<UIGrid>());
				
				int upgradeGiftBagRewardListNum = upgradeGiftBag.UpgradeGiftBagReward.Count;
				
				for (int i = 0;i < upgradeGiftBagRewardListNum;i++){
					
					bool IsAdd = true;
					
					if(upgradeGiftBagRewardListNum == (i+1))
					{
						IsAdd = false;
					}
					
					UpgradeGiftBagRewardVO upgradeGiftBagReward = upgradeGiftBag.UpgradeGiftBagReward[i];
					
					GameObject item = NGUITools.AddChild(GiftRewardItemGrid, prefab);
					
					GiftRewardItemElement giftRewardItemElement = item.GetComponent<GiftRewardItemElement>();
					
					giftRewardItemElement.SetValue(upgradeGiftBagReward.UpgradeGiftBagRewardType,upgradeGiftBagReward.UpgradeGiftBagRewardId,
					                               upgradeGiftBagReward.UpgradeGiftBagRewardNum,IsAdd);
					
					GiftRewardItemGrid.GetComponent<UIGrid>().Reposition(); 
				
				}
				
				
				// Only the character and car upgrade types set a title. Any other upgradeGiftType
				// leaves the label unchanged.
				switch(upgradeGiftBag.upgradeGiftType)
				{

			
				case (int)Prop.PROP_TYPES.PROP_TYPE_CHARACTER:
					string title_Chara = "[b]X升级到[bb0196]Y[-]级[-]";
					string SubTitle_Chara = "";
					if(upgradeGiftBag.upgradeGiftTypeToId == 0)//总升级
					{
                        SubTitle_Chara = title_Chara.Replace("X", "角色总");
                    }
                    else
					{
						// A non-zero id is looked up as a prop, and that prop's name replaces X.
						Prop PropTitle = NewPropParseXML.GetPropById(upgradeGiftBag.upgradeGiftTypeToId);
						SubTitle_Chara = title_Chara.Replace("X", PropTitle.propName);
					
					}
					
					// X is replaced before Y. For example, the overall case with value 20 reads
					// 角色总升级到20级.
					string SubTitle_Chara_Level = SubTitle_Chara.Replace("Y", upgradeGiftBag.upgradeGiftTypeToValue.ToString());
					GittRewardTitle.text = SubTitle_Chara_Level;
					break;

				case (int)Prop.PROP_TYPES.PROP_TYPE_CAR:
					string title_Car = "[b]X升级到[bb0196]Y[-]级[-]";
					string SubTitle_car = "";
					if(upgradeGiftBag.upgradeGiftTypeToId == 0)//总升级
					{
						SubTitle_car = title_Car.Replace("X", "车体总");
					}
					else
					{
						Prop PropTitle = NewPropParseXML.GetPropById(upgradeGiftBag.upgradeGiftTypeToId);
						SubTitle_car = title_Car.Replace("X", PropTitle.propName);
					}

					string SubTitle_car_level = SubTitle_car.Replace("Y", upgradeGiftBag.upgradeGiftTypeToValue.ToString());
					GittRewardTitle.text = SubTitle_car_level;
					break;
				
				}

		}else if(GiftBagtype ==4)
		{
			GameGiftBagEntity gameGiftBag = GameGiftParseXML.GetGameGiftBagEntityById(itemId);
			
			//设置完成状态
			SetGetReward(GiftBagtype);
			
			GameUtils.ClearUIGrideList(GiftRewardItemGrid,GiftRewardItemGrid.GetComponent<UIGrid>());
			
			int gameGiftBagRewardListNum = gameGiftBag.GameGiftBagReward.Count;
			
			for (int i = 0;i < gameGiftBagRewardListNum;i++){
				
				bool IsAdd = true;
				
				if(gameGiftBagRewardListNum == (i+1))
				{
					IsAdd = false;
				}
				
				GameGiftBagRewardVO gameGiftBagReward = gameGiftBag.GameGiftBagReward[i];
				
				GameObject item = NGUITools.AddChild(GiftRewardItemGrid, prefab);
				
				GiftRewardItemElement giftRewardItemElement = item.GetComponent<GiftRewardItemElement>();
				
				giftRewardItemElement.SetValue(gameGiftBagReward.GameGiftBagRewardType,gameGiftBagReward.GameGiftBagRewardId,
				                               gameGiftBagReward.GameGiftBagRewardNum,IsAdd);
				                         
				GiftRewardItemGrid.GetComponent<UIGrid>().Reposition(); 
				
			}			
			
			string title_Game = "[b]奔跑距离[bb0196]Y[-]米[-]";

			// Y becomes gameGiftRunTypeToValue. For example, 1000 reads 奔跑距离1000米.
			string SubTitle_Game = title_Game.Replace("Y", gameGiftBag.gameGiftRunTypeToValue.ToString());
		
			GittRewardTitle.text = SubTitle_Game;
		}
	}	
	
	
	/// <summary>
	/// This gives the same look as the claimed state, but ToCompleteBtn is left untouched, since
	/// the claim button is only shown while it is already hidden.
	/// </summary>
	public void UpdateGetReward()
	{
		GetRewardBtn.gameObject.SetActive (false);

		Complete.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Each branch scans its list in order and applies the first entry whose id equals itemId. An
	/// empty list changes nothing.
	/// </summary>
	private void SetGetReward(int GiftBagType)
	{

		if (GiftBagType == 2) {
			int TopUpGiftBagListNum = UserInfos.GetInstance ().topUpGiftBagList.Count;
			for(int i =0; i< TopUpGiftBagListNum; i ++)
			{
				if(UserInfos.GetInstance ().topUpGiftBagList[i].TopupGiftId == itemId)
				{
					SetCompletedState(UserInfos.GetInstance ().topUpGiftBagList[i].state);
					break;
				}
			}
		}else if(GiftBagType == 3){
					
				int UpgradeGiftBagListNum = UserInfos.GetInstance ().upgradeGiftBagList.Count;
				for(int i =0; i< UpgradeGiftBagListNum; i ++)
				{
						if(UserInfos.GetInstance ().upgradeGiftBagList[i].upgradeGiftId == itemId)
						{
							SetCompletedState(UserInfos.GetInstance ().upgradeGiftBagList[i].state);
							break;
						}
				}
				
		}else if(GiftBagType == 4){
			
			int GameGiftBagListNum = UserInfos.GetInstance ().gameGiftBagList.Count;
			for(int i =0; i< GameGiftBagListNum; i ++)
			{
					if(UserInfos.GetInstance ().gameGiftBagList[i].gameGiftId == itemId)
					{
						SetCompletedState(UserInfos.GetInstance ().gameGiftBagList[i].state);
						break;
					}
			}
		}
	}

	/// <summary>
	/// Exactly one of the three widgets is shown for states 0, 1 and 2. Any other value leaves all
	/// three as they were.
	/// </summary>
	private void SetCompletedState(int state)
	{
		switch (state) {
		case (int)Gift_GetReward_Mode.GETREWARD_MODE_UNCLAIMED:
			//未完成
			ToCompleteBtn.gameObject.SetActive(true);
			GetRewardBtn.gameObject.SetActive(false);
			Complete.gameObject.SetActive(false);
			break;
		case (int)Gift_GetReward_Mode.GETREWARD_MODE_GET:
			//领取
			ToCompleteBtn.gameObject.SetActive(false);
			GetRewardBtn.gameObject.SetActive(true);
			Complete.gameObject.SetActive(false);
			break;
		case (int)Gift_GetReward_Mode.GETREWARD_MODE_GOT:
			//已领取
			ToCompleteBtn.gameObject.SetActive(false);
			GetRewardBtn.gameObject.SetActive(false);
			Complete.gameObject.SetActive(true);
			break;
		}
	}
}
