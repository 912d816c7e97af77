/// <summary>
/// Response type keyed by module 2 and command 4, which FinishGameProxy registers for game-finish
/// replies.
/// </summary>
public class FinishGameResponse : ResponseVo {

    public FinishGameResponse () {
    }
    public override void SetMsgKey () {
        module = (byte)2;
        cmd = (byte)4;
    }
}
