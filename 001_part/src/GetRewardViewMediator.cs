/*
 * Handles the reward view's buttons: confirm plays a click sound, passes GetRewardPetId to
 * petPromoteShow when that callback is set, then destroys the view; share plays the same sound and
 * opens the share panel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class GetRewardViewMediator : BaseMediator
{
    public static string NAME = "GetRewardViewMediator";

    public GetRewardViewMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        // The view's button fields must already be assigned, which Awake ensures before Start
        // constructs this.
        UIEventListener.Get(GetRewardsView().ConfirmBtn.gameObject).onClick = DestoryObHandler;
        UIEventListener.Get(GetRewardsView().ShareBtn.gameObject).onClick = ShareObHandler;
    }
    public GetRewardView GetRewardsView()
    {
        return ViewComponent as GetRewardView;
    }

    public override IList<string> ListNotificationInterests()
    {
        // Subscribes to exactly the notification names held as keys in the inherited HandlerFun
        // map.
        return new List<string>(HandlerFun.Keys);
    }

    void DestoryObHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        if (GetRewardsView().petPromoteShow != null)
        {
            GetRewardsView().petPromoteShow(GetRewardsView().GetRewardPetId);
            GetRewardsView().DestorySelf();
        }
        else
        {
            GetRewardsView().DestorySelf();
        }
    }
    void ShareObHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetRewardsView().ShowRewardShare();
    }
}
