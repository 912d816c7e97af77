/// <summary>
/// Address of the game server that NetworkSocket.SetHostAndPort connects to. IP must be a numeric
/// IPv4 address (IPAddress.Parse). Both are settings: set them before the first connect.
/// </summary>
public class CoreConstant
{
    public static string IP = "127.0.0.1";

    public static int PORT = 47100;
}
