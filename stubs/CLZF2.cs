// Stand-in for the CLZF2 compressor: Compress/Decompress hand on to System.IO.Compression's Deflate.
using System.IO;
using System.IO.Compression;

/// <summary>
/// Deflate output here, not the LZF format real CLZF2 writes.
/// </summary>
public static class CLZF2
{
	public static byte[] Compress(byte[] inputBytes)
	{
		using (var output = new MemoryStream())
		{
			using (var deflate = new DeflateStream(output, CompressionLevel.Optimal))
				deflate.Write(inputBytes, 0, inputBytes.Length);
			return output.ToArray();
		}
	}

	public static byte[] Decompress(byte[] inputBytes)
	{
		using (var deflate = new DeflateStream(new MemoryStream(inputBytes), CompressionMode.Decompress))
		using (var output = new MemoryStream())
		{
			deflate.CopyTo(output);
			return output.ToArray();
		}
	}
}
