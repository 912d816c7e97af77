/*
 * Checks that ByteArrayHandler rebuilds Response objects from a byte stream, whatever the read
 * boundaries are. Frame builds one frame in the layout the handler parses. The single test feeds
 * frames split over several reads, two frames packed into one read, and a read of junk bytes,
 * collecting every Response through the handler's callback.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class FrameTests
{
    /// <summary>
    /// Writes the flag, then an int length that counts the module and cmd bytes and the two-byte
    /// status (4) plus the body, then those fields. BinaryWriter writes the numbers little-endian.
    /// For the 8-byte body below the length is 12.
    /// </summary>
    internal static byte[] Frame(byte module, byte cmd, short status, byte[] body)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(SocketConstant.HEADER_FLAG);
        w.Write(4 + body.Length);
        w.Write(module);
        w.Write(cmd);
        w.Write(status);
        w.Write(body);
        return ms.ToArray();
    }

    [Fact]
    public void FrameSplitOverTwoReadsIsRebuiltAndTwoFramesInOneReadAreBothHandled()
    {
        var got = new List<Response>();
        // The callback appends each parsed Response, so got.Count is the number of frames handled
        // so far.
        var handler = new ByteArrayHandler(null, got.Add);
        byte[] first = Frame(2, 1, 0, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        // Split inside the length field and two bytes before the end: the frame waits for its tail.
        handler.processBytes(first[..6]);
        handler.processBytes(first[6..^2]);
        Assert.Empty(got);
        handler.processBytes(first[^2..]);
        Assert.Single(got);
        Assert.Equal("2_1", got[0].GetKey());
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, got[0].body);

        byte[] a = Frame(14, 1, 0, new byte[] { 9 });
        // An empty body with status 205: the handler keeps the status in statuseCode and gives
        // body as null, not as an empty array.
        byte[] b = Frame(1, 1, 205, new byte[0]);
        var both = new byte[a.Length + b.Length];
        a.CopyTo(both, 0);
        b.CopyTo(both, a.Length);
        handler.processBytes(both);
        Assert.Equal(3, got.Count);
        Assert.Equal("14_1", got[1].GetKey());
        Assert.Equal(new byte[] { 9 }, got[1].body);
        Assert.Equal("1_1", got[2].GetKey());
        Assert.Equal(205, got[2].statuseCode);
        Assert.Null(got[2].body);

        // A read that does not open with the flag is dropped, and the next frame is still handled.
        handler.processBytes(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
        handler.processBytes(a);
        Assert.Equal(4, got.Count);
        Assert.Equal("14_1", got[3].GetKey());
    }
}
