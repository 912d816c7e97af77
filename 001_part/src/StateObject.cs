/// <summary>
/// Receive state of ByteArrayHandler: the buffer each BeginReceive fills. A frame longer than the
/// buffer arrives over several reads and is rebuilt from the handler's cache.
/// </summary>
public class StateObject
{
    public const int BufferSize = 8192;

    public byte[] buffer = new byte[BufferSize];
}
