/*
 * Reply for module 10, command 1, carrying an achievement id; ClickAchievementItemProxy forwards
 * it as ClickAchievementItemView.
 */
using System;
/// <summary>
/// 返回对应网络协议
/// </summary>
public class ClickAchievementItemResponse : ResponseVo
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
