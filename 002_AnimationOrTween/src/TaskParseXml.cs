/*
 * Parses taskConfig.xml into Task objects. Each task goes into two static indexes: one keyed by
 * taskId, and one grouping tasks by taskType in document order. GetTaskById reads the first index
 * and falls back to a new, empty Task.
 */
using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

public class TaskParseXml : BaseParseXML 
{
	private static TaskParseXml parserXml;

	public static Dictionary<int, Task > taskDict = new Dictionary<int, Task>();
	public static Dictionary<int , List<Task > > taskTypeDict = new Dictionary< int , List<Task > >();

	public TaskParseXml()
    {
        configName = "taskConfig.xml";
    }
    public override void parseXML(WWW www)
    {
        XmlDocument xmlDoc = new XmlDocument();

        //读取xml 的配置文件
        xmlDoc.LoadXml(www.text);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");
        foreach (XmlNode node in rootNode)
        {
			XmlElement ele = (XmlElement)node;
			Task task=new Task();
			task.taskId =  int.Parse(ele.GetAttribute("taskId"));
			task.taskName =  ele.GetAttribute("taskName");
			task.description = ele.GetAttribute("description");
			task.taskType  =  int.Parse(ele.GetAttribute("taskType"));

			task.rewardList = new List<int>();
			// rewards needs at least three '-' parts, and only the first three are kept. For
			// example, "1001-5-0" gives [1001, 5, 0].
			string[] rewardItem = ele.GetAttribute("rewards").Split('-');
			task.rewardList.Add(int.Parse(rewardItem[0]));
			task.rewardList.Add(int.Parse(rewardItem[1]));
			task.rewardList.Add(int.Parse(rewardItem[2]));

			task.finishType = int.Parse(ele.GetAttribute("finishType"));
			task.goal = int.Parse(ele.GetAttribute("goal"));
			task.goalNum = int.Parse(ele.GetAttribute("goalNum"));
			task.rewardIcon = ele.GetAttribute("rewardIcon");
			task.icon = ele.GetAttribute("icon");

			// A repeated taskId throws here, before the task is added to its type list.
			taskDict.Add(task.taskId,task);
			// A type's list is created the first time that type appears.
			if(!taskTypeDict.ContainsKey(task.taskType))
			{
				taskTypeDict.Add(task.taskType , new List<Task>() );
			}
			taskTypeDict[task.taskType].Add(task);
        }
    }


    public static Task GetTaskById(int _id)
    {
        if (taskDict.ContainsKey(_id))
        {
            return taskDict[_id];
        }
        else
        {
			// The fallback is not stored, so each miss returns a different object.
			return new Task();
        }
    }

}
