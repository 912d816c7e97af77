/*
 * Turns a notification whose body is an achievement id into a ClickAchievementItemRequest and
 * sends it through ClickAchievementItemProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 领取
/// </summary>
public class ClickAchievementItemCommand : SimpleCommand
{
    public static new string Name = "ClickAchievementItemCommand";

    public override void Execute(INotification notification)
    {
        ClickAchievementItemProxy proxy = Facade.RetrieveProxy(ClickAchievementItemProxy.NAME) as ClickAchievementItemProxy;

        ClickAchievementItemRequest _achievementItemRequest = new ClickAchievementItemRequest();
        string achievementId = notification.Body.ToString();
        // int.Parse throws if the body's text is not an integer, and Body.ToString throws on a
        // null body.
        int intId = int.Parse(achievementId);

        _achievementItemRequest.achievementId = intId;
        proxy.SendClickAchievementItemRequest(_achievementItemRequest);
    }
}
