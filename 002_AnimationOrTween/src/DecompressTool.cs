/*
 * Extracts an archive made of LZMA-compressed entries placed one after another into a directory.
 * DecompressFiles7Zip walks the input and passes each entry to DecompressFile7Zip. That method
 * reads a header through ReadCompressInfo (name length, name, compressed length) and copies that
 * many bytes into memory. The start of that buffer holds the 5-byte LZMA properties and an 8-byte
 * uncompressed size, and the rest is decoded into a file. GetOutputFilePath rejects entry names
 * that resolve outside the target directory.
 */
using System;
using System.IO;
using System.Text;

using SevenZip.Compression.LZMA;
using SevenZip.CommandLineParser;

public class DecompressTool
{

    /// <summary>
    /// 解压文件夹 7z.exe格式
    /// </summary>
    public static void DecompressFiles7Zip(string inputFilePath, string outputDirPath)
    {
        if (!File.Exists(inputFilePath))
        {
            GLogger.LogError("未找待解压文件！" + inputFilePath);
            return;
        }
  
        if (!Directory.Exists(outputDirPath))
        {
            //路径不存在则创建文件夹
            Directory.CreateDirectory(outputDirPath);
        }

        // One shared stream is read by every helper, so each entry's header and body must be read
        // fully and in order.
        FileStream input = new FileStream(inputFilePath, FileMode.Open);

        while (input.Position < input.Length)
        {
            DecompressFile7Zip(outputDirPath, input);

            // Zero bytes between entries are skipped. The loop also consumes the first non-zero
            // byte, and at end of stream ReadByte returns -1, which ends the loop.
            while (input.ReadByte() == 0)
            {
            }

            if (input.Position < input.Length)
            {
                // Step back one byte so the byte the loop consumed becomes the start of the next
                // entry's header.
                input.Seek(-1, SeekOrigin.Current);
            }
        }

        input.Flush();
        input.Close();
        GLogger.Log("解压文件完成");
    }

    private static void DecompressFile7Zip(string path, Stream input)
    {
        MemoryStream outStream = new MemoryStream();
        SevenZip.Compression.LZMA.Decoder lzmaDecoder = new SevenZip.Compression.LZMA.Decoder();
        string fileName = string.Empty;
        long inputLength = 0;
        ReadCompressInfo(input, out fileName, out inputLength);

        FileStream outFile7Z = new FileStream(GetOutputFilePath(path, fileName), FileMode.Create);

        for (long i = 0; i < inputLength; i++)
        {
            outStream.WriteByte((byte)input.ReadByte());
        }

        // Rewind the buffer so the LZMA properties and size are read from its start.
        outStream.Seek(0, 0);
        byte[] properties = new byte[5];
        outStream.Read(properties, 0, 5);
        long outSize = ReadLongFromStream(outStream);
        lzmaDecoder.SetDecoderProperties(properties);
        lzmaDecoder.Code(outStream, outFile7Z, inputLength, outSize, null);

        outStream.Close();
        outFile7Z.Flush();
        outFile7Z.Close();
    }

    private static string GetOutputFilePath(string path, string fileName)
    {
        string fullPath = Path.GetFullPath(path + fileName);
        // Appending "_" and taking its directory yields the base folder. For example, "out/" gives
        // "/abs/out", then "/abs/out/". A name "../x" resolves to "/abs/x" and throws below.
        string baseDir = Path.GetDirectoryName(Path.GetFullPath(path + "_"));
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }

        if (!fullPath.StartsWith(baseDir, StringComparison.Ordinal))
        {
            throw new IOException("Entry is outside the target directory: " + fileName);
        }

        return fullPath;
    }

    private static void ReadCompressInfo(Stream input, out string fileName, out long compressLength)
    {
        int fileNameLength = ReadIntFromStream(input);
        fileName = ReadStringFromStream(input, fileNameLength);
        compressLength = ReadLongFromStream(input);
    }

    private static long ReadLongFromStream(Stream stream)
    {
        int byteCount = sizeof(long) / sizeof(byte);
        byte[] buffer = new byte[byteCount];
        // Multi-byte values use BitConverter, so they are read in this machine's byte order.
        stream.Read(buffer, 0, byteCount);
        return BitConverter.ToInt64(buffer, 0);
    }

    private static int ReadIntFromStream(Stream stream)
    {
        int byteCount = sizeof(int) / sizeof(byte);
        byte[] buffer = new byte[byteCount];
        stream.Read(buffer, 0, byteCount);
        return BitConverter.ToInt32(buffer, 0);
    }

    private static string ReadStringFromStream(Stream stream, int length)
    {
        StringBuilder builder = new StringBuilder();

        // Each char takes two bytes, so a length of 5 reads 10 bytes, with char i at offset 2*i.
        int byteCount = sizeof(char) / sizeof(byte) * length;
        byte[] buffer = new byte[byteCount];
        stream.Read(buffer, 0, byteCount);

        for (int i = 0; i < length; i++)
        {
            builder.Append(BitConverter.ToChar(buffer, 2 * i));
        }

        return builder.ToString();
    }
}
