using System.Collections.Generic;

/// <summary>
/// Reply to GainGiftRequest, keyed module 7, cmd 2. status 0 claimed, 700 nothing to claim; the
/// counts and pendant list say what was gained.
/// </summary>
public class GainGiftResponse : ResponseVo
{
	private int _cornsCount;
	private int _diamondsCount;
	private List<PropVO> _pendant;

	public GainGiftResponse()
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
		cmd = 2;
	}
}
