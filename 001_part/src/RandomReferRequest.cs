/*
 * Request tagged with the FRIEND module and the random refer command type.
 */
using LitJson;

public class RandomReferRequest : RequestVO
{
    public RandomReferRequest():base()
    {
    }
    public override void SetMsgKey()
    {
        this.module = (byte)Modules.FRIEND;
        this.cmd = (byte)FriendCmdType.RandomrefereccmdResType;
    }
}
