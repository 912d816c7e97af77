/*
 * Connects the task popup view to the PureMVC notification system. The constructor wires the close
 * and claim buttons, a claim goes out as a PlayerTaskCommand notification, and a TASK_AWARD
 * notification makes the view rebuild its task display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerTaskMediator : BaseMediator
{
    public static string NAME = "PlayerTaskMediator";
    public PlayerTaskMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // The view's buttons must already be resolved; the view does this in Awake, before it
        // registers this mediator in Start.
        UIEventListener.Get(GetPlayerTaskView().closeBtn.gameObject).onClick = CloseClickHandler;
        UIEventListener.Get(GetPlayerTaskView().finishTask.gameObject).onClick = FinishTaskHandler;
    }

    public PlayerTaskView GetPlayerTaskView()
    {
        return ViewComponent as PlayerTaskView;
    }
    public override IList<string> ListNotificationInterests()
    {

        AddToHandlerFunList(GetMainViewNotification.TASK_AWARD, TaskAwardHandler);
        // The interest list is read back from the handler table, so each added handler becomes a
        // subscribed notification.
        return new List<string>(HandlerFun.Keys);
    }

    private void CloseClickHandler(GameObject ob)
    {
        GameUtils.removePopupComponent(GetPlayerTaskView().gameObject);
        // Destroying the view triggers its OnDestroy, which removes this mediator from the facade.
        GameObject.Destroy(GetPlayerTaskView().gameObject);
    }

    private void FinishTaskHandler(GameObject ob)
    {
        // Claiming the task is sent as a PlayerTaskCommand notification, with a reward request
        // for the shown task as the body.
        PlayerTaskRewardRequest request = new PlayerTaskRewardRequest();
        request.taskId = PlayerTask.GetInstance().taskId;
        this.SendNotification(PlayerTaskCommand.Name,request);
    }
    private void TaskAwardHandler(object value)
    {
        GetPlayerTaskView().initTask();
    }
    private void Task00Handler(object value)
    {
        GLogger.LogWarning("============================>>>>>>>>>>>>>>>>>>>>>>>>>>任务完成 ！！！！！！");
        GetPlayerTaskView().ClearGrid();   
        GetPlayerTaskView().initTask();
        CommonMesgTips.GetInstance().ShowTipsMsg("领取成功!",2);
    }
  
}
