using System.Collections.Generic;

/// <summary>
/// Reply to GainAllRequest, keyed module 7, cmd 3, with the same body as GainGiftResponse.
/// </summary>
public class GainAllResponse : ResponseVo
{
	private int _cornsCount;
	private int _diamondsCount;
	private List<PropVO> _pendant;

	public GainAllResponse()
	{
	}

	public int cornsCount
	{
		get{ return _cornsCount; }
		set{ _cornsCount = value; }
	}

	public int diamondsCount
	{
		get{ return _diamondsCount; }
		set{ _diamondsCount = value; }
	}

	public List<PropVO> pendant
	{
		get{ return _pendant; }
		set{ _pendant = value; }
	}

	public override void SetMsgKey()
	{
		module = 7;
		cmd = 3;
	}
}
