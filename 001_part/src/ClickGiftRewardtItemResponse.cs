/*
 * Holds the reply to a reward claim: type, giftId, a state and a pet list. Its module and cmd
 * match ClickGiftRewardtItemRequest. The proxy casts it to this type before passing it to the
 * view.
 */
using System.Collections.Generic;


public class ClickGiftRewardtItemResponse : ResponseVo
{
	byte _type;
	int _giftId;
	int _state;
	List<PlayerpetVO> _petList;
	

	//individual
	 
	public byte type
	{
		get
		{
			return this._type;
		}
		set
		{
			this._type = value;
		}
	}

	public int giftId
	{
		get
		{
			return this._giftId;
		}
		set
		{
			this._giftId = value;
		}
	}

	public int state
	{
		get
		{
			return this._state;
		}
		set
		{
			this._state = value;
		}
	}


	
	public List<PlayerpetVO> petList
	{
		get
		{
			return this._petList;
		}
		set
		{
			this._petList = value;
		}
	}

	
    public override void SetMsgKey()
    {
        this.module = 0x0D;
        this.cmd = 0x03;
    }
}
