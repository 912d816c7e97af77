/*
 * Carries the achievement id to claim. SetMsgKey tags it as module 10, command 1, the same key as
 * ClickAchievementItemResponse.
 */
using System;
/// <summary>
/// 模块号为10,
/// </summary>
public class ClickAchievementItemRequest : RequestVO
{
    private int _achievementId;

    public int achievementId
    {
        get { return _achievementId; }
        set { _achievementId = value; }
    }

    public override void SetMsgKey()
    {
        this.module = (Byte)10;
        this.cmd = (Byte)1;
    }
}
