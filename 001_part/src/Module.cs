/// <summary>
/// Module numbers (first byte of a message key) of the connection and ranking messages.
/// </summary>
public enum Module
{
    CONNECTION = 1,
    RANKING = 4,
}
