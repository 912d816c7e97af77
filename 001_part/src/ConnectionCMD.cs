/// <summary>
/// Commands of Module.CONNECTION (1/0 heart, 1/1 login, 1/2 get player and 1/10 reconnect are taken).
/// </summary>
public enum ConnectionCMD
{
    /// <summary>Server push: the player was logged in elsewhere and is dropped.</summary>
    DROP_OUT = 11,
}
