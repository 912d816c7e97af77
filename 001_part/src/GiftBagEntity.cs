/*
 * Data holders for gift bags. GiftBagFinishResponse carries a list of GiftFinishVO under module
 * 0x0D, cmd 0x02. The three VO classes each pair a gift id with a state.
 * GiftRewardtItem.SetGetReward matches those ids in the UserInfos lists and reads the state as a
 * Gift_GetReward_Mode value from 0 to 2.
 */
using System.Collections.Generic;

#region 首充礼包

public class GiftBagFinishResponse : ResponseVo
{
    List<GiftFinishVO> giftBagFinishList;
	
	
	//individual
	
	public List<GiftFinishVO> GiftBagFinishList
	{
		get
		{
			return this.giftBagFinishList;
		}
		set
		{
			this.giftBagFinishList = value;
		}
	}

    /// <summary>
    /// The cmd here falls between the first top-up key (0x01) and the reward-claim key (0x03) of
    /// the same module.
    /// </summary>
    public override void SetMsgKey()
    {
        this.module = 0x0D;
        this.cmd = 0x02;
    }
}

#endregion

#region 个人领取情况

/// <summary>
/// For top-up gifts, TopupGiftId is the key that SetGetReward compares with itemId when GiftBagtype
/// is 2.
/// </summary>
public class GiftTopUpVO
{
	
	private int topUpGiftId;

	private int toUpState;
	//individual 
	
	public int TopupGiftId {
		get{ return this.topUpGiftId;}	
		
		set{ this.topUpGiftId = value;}
	}
	
	public int state {
		get{ return this.toUpState;}	
		
		set{ this.toUpState = value;}
	}

}

public class GiftUpgradeVO
{

	private int upGrapdeGiftId;
	
	private int upGradeState;
	
	//individual 
	
	public int upgradeGiftId {
		get{ return this.upGrapdeGiftId;}	
		
		set{ this.upGrapdeGiftId = value;}
	}
	
	public int state {
		get{ return this.upGradeState;}	
		
		set{ this.upGradeState = value;}
	}

}

public class GiftGameVO
{

	private int gameggId;
	
	private int gameState;
	
	//individual 
	
	public int gameGiftId {
		get{ return this.gameggId;}	
		
		set{ this.gameggId = value;}
	}
	
	public int state {
		get{ return this.gameState;}	
		
		set{ this.gameState = value;}
	}
	
}
#endregion
