/// <summary>
/// Commands of Modules.GAME. The game module's low numbers are taken by the messages that set
/// them directly, so this one stands apart.
/// </summary>
public enum GameCmdType
{
    GameagainCmdReqType = 20,
}
