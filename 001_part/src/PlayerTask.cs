/*
 * Single shared holder for daily task data: GetInstance creates the instance on its first call and
 * returns that same one afterwards, so every caller reads and writes one set of fields.
 */
using System.Collections.Generic;

public class PlayerTask
{
	//每日任务总数
	private  int _taskSum;

	//单个任务内容
	private int _taskId;
	/// <summary>
	/// The fields below describe one task at a time; storing another task overwrites them.
	/// </summary>
	private byte _curOrder;
	private byte _status;
	private int _goalNum;
	private int _targetNum;
	private List<PropVO> _rewardList;

	private static PlayerTask task;
	private PlayerTask(){
		// taskSum starts at 5, but its public setter lets any caller replace it.
		taskSum = 5;
	}
	public static PlayerTask GetInstance(){
		if(task == null){
			task = new PlayerTask();
		}
		return task;
	}

	public  int taskSum{
		get { return _taskSum;}
		set { _taskSum = value;}
	}

	public int taskId{
		get { return _taskId;}
		set { _taskId = value;}
	}
	
	public byte curOrder{
		get { return _curOrder;}
		set { _curOrder = value;}
	}
	
	public byte status{
		get { return _status;}
		set { _status = value;}
	}
	
	public int goalNum{
		get { return _goalNum;}
		set { _goalNum = value;}
	}
	public int targetNum{
		get { return _targetNum;}
		set { _targetNum = value;}
	}

	public List<PropVO> rewardList{
		get { return _rewardList;}
		set { _rewardList = value;}
	}

}
