
//客户端网络

public class ClickGiftRewardtItemRequest : RequestVO
{
	byte _type;
	int _giftId;
	
	#region new property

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
	#endregion


    /// <summary>
    /// This uses the same module and cmd as ClickGiftRewardtItemResponse, so a request and its
    /// reply share one key. The payload is type and giftId.
    /// </summary>
    public override void SetMsgKey()
    {
        this.module = 0x0D;
        this.cmd = 0x03;
    }
	
	
}
