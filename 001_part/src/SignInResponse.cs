/*
 * Reply object holding the month's sign-in status as five byte values, each exposed through a
 * plain get/set property.
 */
using UnityEngine;

/// <summary>
/// 返回签到信息
/// </summary>
public class SignInResponse : ResponseVo
{
    /// <summary>
    /// 签到月
    /// </summary>
    private byte _month;
    /// <summary>
    /// 当月签到天数
    /// </summary>
    private byte _daysOfMonth;
    /// <summary>
    /// 当月已签到天数
    /// </summary>
    private byte _signInCount;
    /// <summary>
    /// 今日是否已签到
    /// </summary>
    private byte _todayState;
    /// <summary>
    /// 是否首次进入
    /// </summary>
    private byte _firstLogin;

    public byte month
    {
        get { return _month; }
        set { _month = value; }
    }
    public byte daysOfMonth
    {
        get { return _daysOfMonth; }
        set { _daysOfMonth = value; }
    }
    public byte signInCount
    {
        get { return _signInCount; }
        set { _signInCount = value; }
    }
    public byte todayState
    {
        get { return _todayState; }
        set { _todayState = value; }
    }
    public byte firstLogin
    {
        get { return _firstLogin; }
        set { _firstLogin = value; }
    }

    /// <summary>
    /// Same module as SignInCheckedRequest and SignInCheckedResponse, but command 1 where those use
    /// command 2.
    /// </summary>
    public override void SetMsgKey()
    {
        module = 14;
        cmd = 1;
    }
}
