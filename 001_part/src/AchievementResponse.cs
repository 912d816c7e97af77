/*
 * Network reply holding a list of achievement records; SetMsgKey tags it as module 10, command 0.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// 返回对应网络协议
/// </summary>
public class AchievementResponse:ResponseVo
{
    private List<AchievementVO> _achievementList;
    public List<AchievementVO> achievementList
    {
        get { return _achievementList; }
        set { _achievementList = value; }
    }

    public override void SetMsgKey()
    {
        // Module 10 is shared with the item claim messages, which use command 1.
        this.module = (Byte)10;
        this.cmd = (Byte)0;
    }
}
