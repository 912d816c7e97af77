/*
 * Connects the main start-game control to the notifications it reacts to. On construction it asks
 * for the shop buff counts and the ranking list to be refreshed, with the control as the body.
 * Afterwards it turns a set of notifications into calls on the control. Most handlers ignore their
 * body and redraw one part; the task, achievement, gift bag and pet handlers read their body or
 * stored task data to decide what the control shows.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;

public class MainStartGameMediator : BaseMediator
{
	public static new string NAME = "MainStartGameMediator";

	public MainStartGameMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
        // Both notifications carry the control itself as the body, so listeners receive it and not
        // a data object.
        this.SendNotification(GetMainViewNotification.RefreshShopListBuffCount, GetMainStartGameControl());
        this.SendNotification(GetMainViewNotification.RefreshRangeList, GetMainStartGameControl());
	}

	public MainStartGameControl GetMainStartGameControl()
	{
		return (MainStartGameControl)ViewComponent;
	}

	/// <summary>
	/// Ten names are registered, each paired with one handler below; the list returned is built
	/// from HandlerFun's keys.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(GetMainViewNotification.RefreshBuff, RefreshBuffHandler);
        AddToHandlerFunList(GetMainViewNotification.RefreshShopBuff, RefreshShopBuffHandler);
		AddToHandlerFunList(GetMainViewNotification.PKING, PkingHandler);
		AddToHandlerFunList(GetMainViewNotification.TASK_AWARD, TASKAWARDHandler);
        AddToHandlerFunList(GetMainViewNotification.IsShowTaskRedPoint, IsShowTaskRedPoint);

        AddToHandlerFunList(GetMainViewNotification.ShowMailRedPoints, ShowMailRedPointsHandler);
        AddToHandlerFunList(GetMainViewNotification.SingleAchievementRequest, SingleAchievementRequestHandler);
        AddToHandlerFunList(GetMainViewNotification.SingleGiftBagFinishRequest, SingleGiftBagFinishRequestHandler);
        AddToHandlerFunList(GetMainViewNotification.OpenSpecialUI, OpenASpecialUI);
        AddToHandlerFunList(EquipmentsNotification.SelectedPetView, SelectedPetHandler);

		return new List<string>(HandlerFun.Keys);
	}

    private void RefreshBuffHandler(object value)
    {
        GetMainStartGameControl().ShowPlayerProp();
    }

    private void RefreshShopBuffHandler(object value)
    {
        GetMainStartGameControl().ShowBuffEquipment();
    }

	private void PkingHandler(object value)
	{
		GetMainStartGameControl().PKing();
	} 
	void GamMediator_SendHandler(object value)
	{	
		GetMainStartGameControl().PKDone();
	}
	private void TASKAWARDHandler(object value)
	{
        // The body is cast with as, so it must be a PlayerTaskResponse; its state is passed to the
        // control unchanged.
        PlayerTaskResponse response = value as PlayerTaskResponse;

		GetMainStartGameControl().IsShowTaskRedPoint(response.state);
	}

    /// <summary>
    /// Ignores its body and counts the tasks in TaskConfig with state 1. One or more shows the red
    /// point (1); none hides it (0).
    /// </summary>
    private void IsShowTaskRedPoint(object value)
    {
        int no = TaskConfig.GetInstance().currentTaskList.Count;

        PlayerTaskVO task;

        int intisR = 0;

        for (int i = 0; i < no; i++)
        {
            task = TaskConfig.GetInstance().currentTaskList[i];
            if (task.state == 1)
            {
                intisR++;
            }
        }
        if (intisR > 0)
        {
            GetMainStartGameControl().IsShowTaskRedPoint(1);
        }
        else
        {
            GetMainStartGameControl().IsShowTaskRedPoint(0);
        }
    }

    /// <summary>
    /// The server's answer to the pet chosen in the pet panel: the pet it holds in play (the one
    /// chosen, or the one kept when it refuses the choice) is shown on the main screen.
    /// </summary>
    private void SelectedPetHandler(object value)
    {
        SelectedPetResponse response = value as SelectedPetResponse;
        UserInfos.GetInstance().PlayPetNowId = response.SelectedPetID;
        GetMainStartGameControl().SetPet();
    }

    private void ShowMailRedPointsHandler(object value)
    {
        GetMainStartGameControl().IsShowMailRedPoint();
    }

    private void SingleAchievementRequestHandler(object value)
    {
        AchievementResponse ach = value as AchievementResponse;
        

        // Stops at the first achievement with status 1 and passes that status on. When none has
        // it, the control is not called, so the prompt keeps its current state.
        int length = ach.achievementList.Count;


        for (int i = 0; i < length; i++)
        {
            if (ach.achievementList[i].status == 1)
            {
                GetMainStartGameControl().IsShowAcievementPrompt(ach.achievementList[i].status);
                break;
            }
        }
      }

    private void SingleGiftBagFinishRequestHandler(object value)
    {
        // The body must be a boxed int; any other type throws on the cast.
        int type = (int)value;
		GLogger.LogError("SingleGiftBagFinishRequestHandler:" + type);
            GetMainStartGameControl().IsShowGiftBagPrompt(type);	
      }

    private void OpenASpecialUI(object value)
    {
        GetMainStartGameControl().OpenSpecialUI();
    }
}
