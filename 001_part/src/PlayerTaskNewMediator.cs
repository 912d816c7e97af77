/*
 * Drives the task list popup: it sorts the shared task list, builds one item per task and routes
 * the item buttons. A reward click sends a PlayerTaskRewardRequest through PlayerTaskCommand. The
 * TASK00 reply is handled here by updating the matching task state and rebuilding the grid. The
 * item last clicked for a reward is kept in tempTaskItem so the reply can fill its bar, so the
 * reply is expected after an accept click.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class PlayerTaskNewMediator : BaseMediator {
    public static new string NAME = "PlayerTaskNewMediator";
    private TaskItemView tempTaskItem;

    public PlayerTaskNewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent) {
        UIEventListener.Get(GetPlayerTaskNewView().closeBtn.gameObject).onClick = CloseClickHandler;
        // Sorting also builds the grid, so the items exist as soon as the mediator is constructed.
        OrderTaskList();
    }


    public PlayerTaskNewView GetPlayerTaskNewView() {
        return ViewComponent as PlayerTaskNewView;
    }

    public override IList<string> ListNotificationInterests() {
        AddToHandlerFunList(GetMainViewNotification.TASK00, Task00Handler);
        // The interests are exactly the keys registered in HandlerFun, so registering a handler
        // above is enough to subscribe to its notification.
        return new List<string>(HandlerFun.Keys);
    }

    private void CloseClickHandler(GameObject ob) {
        SendNotification(GetMainViewNotification.IsShowTaskRedPoint, GetPlayerTaskNewView());
        // The red-point notification goes out on every click, but the sound, the callback and the
        // destroy happen only when the view has a reset callback.
        if (GetPlayerTaskNewView().taskInResetState != null) {
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
            GetPlayerTaskNewView().taskInResetState();
            GetPlayerTaskNewView().DestroySelf();
        }
    }

    /// <summary>
    ///     Inits the task list.
    /// </summary>
    private void InitTaskList() {
        // Old item objects are removed first, so rebuilding after each reward reply does not stack
        // duplicate rows.
        GameUtils.ClearUIGrideList(GetPlayerTaskNewView().Grid, GetPlayerTaskNewView().grid);
        int dataLength = TaskConfig.GetInstance().currentTaskList.Count;
        var taskItemPrefab = ResManager.Load("Prefab/Main/Task/TaskItem");
        for (var i = 0; i < dataLength; i++) {
            var taskItem = NGUITools.AddChild(GetPlayerTaskNewView().Grid, taskItemPrefab);
            var taskItemView = taskItem.GetComponent<TaskItemView>();
            taskItemView.SetValue(TaskConfig.GetInstance().currentTaskList[i]);
            UIEventListener.Get(taskItemView.GetRewardBtn.gameObject).onClick = AcceptClickHandler;
            UIEventListener.Get(taskItemView.CompleteBtn.gameObject).onClick = ToCompleteClickHandler;
        }
        // Repositioning runs once, after all children are added, so the grid lays them out in list
        // order.
        GetPlayerTaskNewView().grid.Reposition();
    }


    private void AcceptClickHandler(GameObject ob) {
        PlayBtnMusicEffect();
        // The button sits two levels below the item root, so its grandparent holds the
        // TaskItemView.
        tempTaskItem = ob.transform.parent.parent.transform.GetComponent<TaskItemView>();
        switch (tempTaskItem.state) {
            case 0:
                break;
            // Only state 1 (complete, reward not yet taken) sends a request; states 0 and 2 only
            // play the click sound.
            case 1:
                var playerTaskReward = new PlayerTaskRewardRequest();
                playerTaskReward.taskId = tempTaskItem.currentTaskId;
                SendNotification(PlayerTaskCommand.Name, playerTaskReward);
                break;
            case 2:
                break;
        }
    }


    private void ToCompleteClickHandler(GameObject ob) {
        PlayBtnMusicEffect();
        var taskItemView = ob.transform.parent.parent.gameObject.GetComponent<TaskItemView>();
        var taskVo = TaskParseXml.GetTaskById(taskItemView.currentTaskId);
        if (GetPlayerTaskNewView().toCompleteHandler != null) {
            // The goal value read from the task data is passed to the view's callback, and then
            // the popup closes.
            GetPlayerTaskNewView().toCompleteHandler(taskVo.goal);
            SendNotification(GetMainViewNotification.IsShowTaskRedPoint, GetPlayerTaskNewView());
            GetPlayerTaskNewView().DestroySelf();
        }
    }

    private void PlayBtnMusicEffect() {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
    }

    /// <summary>
    ///     Handles the task state update.
    ///     获取领取奖励后的信息
    /// </summary>
    /// <param name="value">The data.</param>
    private void Task00Handler(object value) {
        var tempData = value as PlayerTaskResponse0;
        // The bar of the item clicked last is set to its full target before the list is rebuilt.
        tempTaskItem.SliderProgress(tempTaskItem.taskSum);
        switch (tempData.state) {
            case 0:
                UpdateCuerrentTaskFinishedList(tempData.taskId, tempData.state);
                break;
            case 1:
                UpdateCuerrentTaskFinishedList(tempData.taskId, tempData.state);
                break;
            case 2:
                UpdateCuerrentTaskFinishedList(tempData.taskId, tempData.state);
                break;
        }
    }

    /// <summary>
    /// Every entry with a matching id gets the new state. The grid is then rebuilt from the list in
    /// its current order, without sorting it again.
    /// </summary>
    private void UpdateCuerrentTaskFinishedList(int _taskId, int state) {
        var tempCounter = TaskConfig.GetInstance().currentTaskList.Count;
        var taskId = 0;
        for (var i = 0; i < tempCounter; i++) {
            taskId = TaskConfig.GetInstance().currentTaskList[i].taskId;
            if (_taskId == taskId) {
                TaskConfig.GetInstance().currentTaskList[i].state = state;
            }
        }
        InitTaskList();
    }

    /// <summary>
    ///     Orders the task list.
    ///     任务列表顺序->可领奖、不可领取、已经领取
    /// </summary>
    private void OrderTaskList() {
        var dataLength = TaskConfig.GetInstance().currentTaskList.Count;
        var i = 0;
        var j = 0;
        var k = 0;
        var filterSize = 0;
        PlayerTaskVO temp;
        var alreadyArr = new List<PlayerTaskVO>(); //可领取
        var noGetArr = new List<PlayerTaskVO>(); //不可领取
        var getArr = new List<PlayerTaskVO>(); //已领取
        var newArr = new List<PlayerTaskVO>();
        // A stable three-way split: state 2 goes to getArr, state 1 to alreadyArr, and every other
        // value to noGetArr, each group keeping its original relative order.
        for (i = 0; i < dataLength; i++) {
            temp = TaskConfig.GetInstance().currentTaskList[i];
            if (temp.state == 2) //2为已经领取过该奖励
            {
                getArr.Add(temp);
            } else if (temp.state == 1) //1表示该奖励已经完成，可领取
            {
                alreadyArr.Add(temp);
            } else {
                noGetArr.Add(temp); //0表示不可领取
            }
        }

        // Clear empties the old list object itself, so any holder of that reference sees it empty,
        // and the singleton field is then pointed at newArr. For example, states [2, 0, 1, 1] come
        // out as [1, 1, 0, 2].
        TaskConfig.GetInstance().currentTaskList.Clear();
        for (j = 0; j < alreadyArr.Count; j++) {
            newArr.Add(alreadyArr[j]);
        }
        for (k = 0; k < noGetArr.Count; k++) {
            newArr.Add(noGetArr[k]);
        }
        for (filterSize = 0; filterSize < getArr.Count; filterSize++) {
            newArr.Add(getArr[filterSize]);
        }

        TaskConfig.GetInstance().currentTaskList = newArr;
        InitTaskList();
    }
}
