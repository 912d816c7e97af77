using System.Collections.Generic;

/// <summary>
/// Task config.
/// </summary>
public class TaskConfig{
	public enum TaskId { ONCE_FLY_DISTANCE = 11, FLY_TOTALDISTANCE = 12, STOP_BOSS_FORWARD_TIMES = 33 } // ids of taskConfig.xml (see the global TaskId)
	public enum Receive_Task_Type { TASK_UNCOMPLETE = 0, TASK_COMPLETE = 1 } // PlayerTaskVO.state
	/// <summary>
	/// Lazy singleton with no locking; it is meant for use from the main thread.
	/// </summary>
	private static TaskConfig task = null;
	public List<PlayerTaskVO> currentTaskList = new List<PlayerTaskVO>();
	/// <summary>
	/// The cellect current dictionary.
	/// </summary>
	private Dictionary<int,int> cellectCurrentTaskDict = new Dictionary<int,int>();

	public TaskConfig ()
	{
	}

	public static TaskConfig GetInstance()
	{
		if(task == null)
		{
			task = new TaskConfig();
		}
		return task;
	}

	/// <summary>
	/// Sets the task dictionary.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="count">Count.</param>
	public void SetTaskDict(int id,int count)
	{
		// Adds progress for a task id only while that task is not in state 1, so a finished,
		// unclaimed task stops counting.
		for(int index = 0; index < currentTaskList.Count; index++)
		{
			if(currentTaskList[index].taskId == id && currentTaskList[index].state != 1)
			{
				if(cellectCurrentTaskDict.ContainsKey(id))
				{
					cellectCurrentTaskDict[id] += count;

				}else{
					cellectCurrentTaskDict.Add(id,count);
				}
			}
		}		
	}
	
	/// <summary>
	/// Gets the task dictionary.
	/// </summary>
	/// <returns>The task dictionary.</returns>
	public Dictionary<int,int> GetTaskDict()
	{
		return cellectCurrentTaskDict;
	}


	/// <summary>
	/// Clears the task dictionary
	/// </summary>
	public void CleanJustOneTask()
	{
		// Keys are copied first because the dictionary cannot be changed while its key collection
		// is being enumerated.
		var taskIdList = new List<int>(cellectCurrentTaskDict.Keys);
		var taskId = 0;
		var finishType = 0;
		for(int i = 0; i < taskIdList.Count; i++)
		{
			taskId = taskIdList [i];
			finishType = TaskParseXml.GetTaskById (taskId).finishType;
			// Finish types 1 and 2 reset to zero but keep the key; any other type keeps its count.
			switch(finishType)
			{
			case 1:
				cellectCurrentTaskDict[taskId] = 0;
				break;
			case 2:
				cellectCurrentTaskDict[taskId] = 0;
				break;
			}
			
		}
	}

	/// <summary>
	/// Clears the task dictionary.
	/// </summary>
	public void CleanTaskDict()
	{
		cellectCurrentTaskDict.Clear();
	}
}
