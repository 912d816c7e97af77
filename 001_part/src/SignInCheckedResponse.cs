/*
 * Reply to a sign-in check. SignInMediator drops it when the inherited status is 1; otherwise
 * times becomes the signed-in count and petList is used only for pet rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class SignInCheckedResponse : ResponseVo
{
    /// <summary>
    /// 当月已签到天数
    /// </summary>
    private byte _times;
    /// <summary>
    /// 获得的宠物列表
    /// </summary>
    private List<PlayerpetVO> _petList;
    public byte times
    {
        get { return _times; }
        set { _times = value; }
    }
    public List<PlayerpetVO> petList
    {
        get { return _petList; }
        set { _petList = value; }
    }

    public override void SetMsgKey()
    {
        module = 14;
        cmd = 2;
    }
}
