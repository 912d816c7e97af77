/*
 * Response tagged with the FRIEND module and the random refer command type, carrying a list of
 * RandomReferVO entries.
 */
using LitJson;
using System.Collections.Generic;

public class RandomReferResponse : ResponseVo
{
    public RandomReferResponse()
    {
    }
    /// <summary>
    /// 推荐信息
    /// </summary>
    private List<RandomReferVO> mf;
    /// <summary>
    /// Reads and writes mf directly; it stays null until set.
    /// </summary>
    public List<RandomReferVO> referVOs
    {
        get
        {
            return mf;
        }
        set
        {
            mf = value;
        }
    }
    public override void SetMsgKey()
    {
        this.module = (byte)Modules.FRIEND;
        this.cmd = (byte)FriendCmdType.RandomrefereccmdResType;
    }
}
