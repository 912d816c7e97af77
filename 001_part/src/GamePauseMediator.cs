/*
 * Mediator for the GamePause view; it adds no handlers of its own, so its interests are exactly
 * the keys already in HandlerFun.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;


public class GamePauseMediator : BaseMediator
{
    public static new string NAME = "GamePauseMediator";

    public GamePauseMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
        
    }


    /// <summary>
    /// 返回当前View
    /// </summary>
    /// <returns></returns>
    public GamePause GetGamePauseView()
    {
        // Null when the view component is not a GamePause.
        return ViewComponent as GamePause;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(HandlerFun.Keys);
    }
}
