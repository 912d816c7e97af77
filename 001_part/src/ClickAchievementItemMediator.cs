/*
 * Binds a ClickAchievementItem view into PureMVC. Its notification interests are the keys of the
 * inherited HandlerFun map.
 */
using System.Collections.Generic;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ClickAchievementItemMediator : BaseMediator
{
    public static new string NAME = "ClickAchievementItemMediator";

    public ClickAchievementItemMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {

    }

    public ClickAchievementItem GetClickAchievementItem()
    {
        // Returns null if the view component is not a ClickAchievementItem.
        return ViewComponent as ClickAchievementItem;
    }
    /// <summary>
    /// 功能模块感兴趣的通知消息
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        // Builds a new list from the current keys, so each call reflects HandlerFun as it is at
        // that moment.
        return new List<string>(HandlerFun.Keys);
    }
}
