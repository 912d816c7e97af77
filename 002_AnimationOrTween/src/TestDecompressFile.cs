/*
 * Downloads an archive, saves it under the documents path and unpacks it into a fresh Config
 * folder. Each archive entry holds an int character count, the file name as two-byte chars, an
 * int64 compressed length, and then an LZMA block. DownLoad passes a successful response to
 * DecompressXMLConfig, which writes the file and calls DecompressFiles7Zip. That method calls
 * DecompressFile7Zip once per entry and skips zero padding between entries.
 */
using System.IO;
using SevenZip.Compression.LZMA;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestDecompressFile : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        string aa = "早上好！";
        GLogger.LogError(aa.Contains("早上"));
    }
    private void DecompressXMLConfig(WWW www)
    {
        string filePath = GameUtils.GetDocumentsPath().Replace("file://", string.Empty) + "/testXmlConfig.zip";

        FileStream fs;
        if (File.Exists(filePath))
        {
            fs = new FileStream(filePath, FileMode.Create);
        }
        else
        {
            //建一个文件夹
            CreateDic(filePath);
            fs = File.Create(filePath);
        }
        //写入    
        byte[] buffer = www.bytes;
        fs.Write(buffer, 0, buffer.Length);
        fs.Flush();
        //关闭连接    
        fs.Close();

        string _outputDirPath = GameUtils.GetDocumentsPath().Replace("file://", string.Empty) + "/Config/";
        // The previous extraction is deleted first, so files missing from the new archive do not
        // remain.
        if (Directory.Exists(_outputDirPath))
        {
            Directory.Delete(_outputDirPath, true);
        }

        DecompressFiles7Zip(filePath, _outputDirPath);
    }
    private void CreateDic(string filePath)
    {
        // Keeps everything up to and including the last slash, e.g. "/docs/testXmlConfig.zip"
        // gives "/docs/".
        int dicNameIndex = filePath.LastIndexOf('/');
        string dicName = filePath.Substring(0, dicNameIndex + 1);

        if (!Directory.Exists(dicName))
        {
            Directory.CreateDirectory(dicName);
        }
    }
    private IEnumerator DownLoad(string url)
    {
        WWW www = new WWW(url);

        yield return www;
        // Only a finished download with no error is saved; the WWW is disposed either way.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            DecompressXMLConfig(www);
        }
        www.Dispose();
    }

    #region 解压

    public static void DecompressFiles7Zip(string inputFilePath, string outputDirPath)
    {
        if (!File.Exists(inputFilePath))
        {
            GLogger.LogError("未找待解压文件！" + inputFilePath);
            return;
        }
        if (!Directory.Exists(outputDirPath))
        {
            Directory.CreateDirectory(outputDirPath);
        }
        FileStream fs = new FileStream(inputFilePath, FileMode.Open);
        // Each pass must leave the stream at the start of the next entry header or at the end.
        while (fs.Position < fs.Length)
        {
            DecompressFile7Zip(outputDirPath, fs);
            // Consumes zero padding after an entry; the loop also stops at end of stream, where
            // ReadByte returns -1.
            while (fs.ReadByte() == 0)
            {
            }
            if (fs.Position < fs.Length)
            {
                // The byte that ended the loop belongs to the next header, so step back to reread
                // it. For example, padding 00 00 then 05 reads all three bytes, then seeks back to
                // 05.
                fs.Seek(-1, SeekOrigin.Current);
            }
        }
        fs.Flush();
        fs.Close();

        GLogger.Log("解压文件完成");
    }

    private static void DecompressFile7Zip(string path, Stream input)
    {
        MemoryStream ms = new MemoryStream(); //缓冲数据块
        SevenZip.Compression.LZMA.Decoder decoder = new SevenZip.Compression.LZMA.Decoder();
        string fileName = string.Empty;
        long compressLength = 0;

        //读取文件原始信息
        ReadCompressInfo(input, out fileName, out compressLength);
        string outputFilePath = path + fileName;
        // Rejects names such as "../x" that resolve outside the output folder.
        if (!IsInsideFolder(path, outputFilePath))
        {
            GLogger.LogError("解压文件路径无效！" + fileName);
            // The rejected entry's data is still read past, so the stream stays aligned with the
            // next entry.
            for (long i = 0; i < compressLength; i++)
            {
                input.ReadByte();
            }
            ms.Close();
            return;
        }
        //创建解压文件
        FileStream fs = new FileStream(outputFilePath, FileMode.Create);

        // The whole compressed block is buffered in memory before decoding starts.
        for (long i = 0; i < compressLength; i++)
        {
            ms.WriteByte((byte)input.ReadByte());
        }
        //重设缓冲区顺便查看压缩文件的原始大小
        ms.Seek(0, SeekOrigin.Begin);
        // The block begins with five LZMA property bytes, followed by the int64 uncompressed size,
        // which tells the decoder how many bytes to produce.
        byte[] properties = new byte[5];
        ms.Read(properties, 0, 5);
        long outSize = ReadLongFromStream(ms);

        //解压
        decoder.SetDecoderProperties(properties);
        decoder.Code(ms, fs, compressLength, outSize, null);

        ms.Close();
        fs.Flush();
        fs.Close();
    }

    private static bool IsInsideFolder(string folder, string filePath)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        // The trailing separator makes the prefix test match whole folder names, so "/out" does
        // not accept "/out2/a".
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        // Both paths are fully resolved, so ".." segments are collapsed before the ordinal prefix
        // comparison.
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.Ordinal);
    }

    private static void ReadCompressInfo(Stream input, out string fileName, out long compressLength)
    {

        int fileNameLength = ReadIntFromStream(input);
        fileName = ReadStringFromStream(input, fileNameLength);
        compressLength = ReadLongFromStream(input);
    }
    /// <summary>
    /// Reads eight bytes and converts them with BitConverter, so the byte order follows the
    /// machine's endianness.
    /// </summary>
    private static long ReadLongFromStream(Stream stream)
    {
        int tempLength = sizeof(long);
        byte[] readBuffer = new byte[tempLength];
        stream.Read(readBuffer, 0, tempLength);
        return BitConverter.ToInt64(readBuffer, 0);
    }

    private static int ReadIntFromStream(Stream stream)
    {
        int tempLength = sizeof(int);
        byte[] readBuffer = new byte[tempLength];
        stream.Read(readBuffer, 0, tempLength);
        return BitConverter.ToInt32(readBuffer, 0);
    }

    private static string ReadStringFromStream(Stream stream, int length)
    {
        StringBuilder lStringBuilder = new StringBuilder();
        // Each char takes two bytes, so a name of 3 chars reads 6 bytes.
        int tempLength = sizeof(char) * length;
        byte[] readBuffer = new byte[tempLength];
        stream.Read(readBuffer, 0, tempLength);
        for (int i = 0; i < length; i++)
        {
            lStringBuilder.Append(BitConverter.ToChar(readBuffer, sizeof(char) * i));
        }
        return lStringBuilder.ToString();
    }
    #endregion
}
