// Stand-in for the LZMA SDK's C# decoder (SevenZip.Compression.LZMA.Decoder and the
// SevenZip.ICodeProgress callback) as DecompressTool and TestDecompressFile call it. The decoding
// itself is done by the NuGet package SharpCompress (its LzmaStream).
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
	/// <summary>Told how far a Code call has got: bytes read so far, bytes written so far.</summary>
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	}
}

namespace SevenZip.Compression.LZMA
{
	public class Decoder
	{
		byte[] properties;

		/// <summary>Takes the 5 property bytes of an LZMA stream (lc/lp/pb byte, then the dictionary size).</summary>
		public void SetDecoderProperties(byte[] properties)
		{
			this.properties = (byte[])properties.Clone();
		}

		/// <summary>
		/// Decodes the raw LZMA data that follows in inStream into outStream. outSize is the
		/// unpacked length, or -1 when the data ends with an end marker. inSize is not used, as in
		/// the SDK (the callers pass the packed length including the 13 header bytes already read):
		/// the data ends where the unpacked length or the end marker says. Neither stream is closed.
		/// </summary>
		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			long start = inStream.Position;
			LzmaStream lzma = new LzmaStream(properties, inStream, -1, outSize);
			byte[] buffer = new byte[81920];
			long written = 0;
			int read;
			while ((read = lzma.Read(buffer, 0, buffer.Length)) > 0)
			{
				outStream.Write(buffer, 0, read);
				written += read;
				if (progress != null)
				{
					progress.SetProgress(inStream.Position - start, written);
				}
			}
		}
	}
}
