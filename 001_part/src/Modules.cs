/// <summary>
/// Module numbers of the game and friend messages (the same numbering as Module).
/// </summary>
public enum Modules
{
    GAME = 2,
    FRIEND = 8,
}
