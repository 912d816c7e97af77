using System.Collections.Generic;

/// <summary>
/// Result of a run. propDictionary holds the state of the bought buffs (PropsConstant ids), taskDict
/// and achievementDict the counters of TaskConfig and AchievementConfig. Keyed module 2, cmd 4, shared
/// with FinishGameResponse.
/// </summary>
public class FinishGameReq : RequestVO
{
	private int _corns;
	private int _score;
	private int _distance;
	private int _stopBoss;
	private int _flyTimes;
	private int _jumpTimes;
	private Dictionary<int, byte> _propDictionary;
	private Dictionary<int, int> _taskDict;
	private Dictionary<int, int> _achievementDict;

	public FinishGameReq()
	{
	}

	public int corns
	{
		get{ return _corns; }
		set{ _corns = value; }
	}

	public int score
	{
		get{ return _score; }
		set{ _score = value; }
	}

	public int distance
	{
		get{ return _distance; }
		set{ _distance = value; }
	}

	public int stopBoss
	{
		get{ return _stopBoss; }
		set{ _stopBoss = value; }
	}

	public int flyTimes
	{
		get{ return _flyTimes; }
		set{ _flyTimes = value; }
	}

	public int jumpTimes
	{
		get{ return _jumpTimes; }
		set{ _jumpTimes = value; }
	}

	public Dictionary<int, byte> propDictionary
	{
		get{ return _propDictionary; }
		set{ _propDictionary = value; }
	}

	public Dictionary<int, int> taskDict
	{
		get{ return _taskDict; }
		set{ _taskDict = value; }
	}

	public Dictionary<int, int> achievementDict
	{
		get{ return _achievementDict; }
		set{ _achievementDict = value; }
	}

	public override void SetMsgKey()
	{
		module = 2;
		cmd = 4;
	}
}
