/*
 * Request message tagged with the GAME module and the play-again command type.
 */
using LitJson;

public class GameAgainRequest : RequestVO
{
    public GameAgainRequest():base()
    {
    }
    public override void SetMsgKey()
    {

        this.module = (byte)Modules.GAME;
        this.cmd = (byte)GameCmdType.GameagainCmdReqType;
    }
}
