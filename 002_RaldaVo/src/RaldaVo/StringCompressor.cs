using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace RaldaVo
{
	static class StringCompressor
	{
		/// <summary>
		/// Compresses the string.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		public static string CompressString(string text)
		{
			// Convert the string into an array by using UTF8 Encoding format
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);

			// Save the array into stream location
			MemoryStream ms = new MemoryStream ();

			// Compress the stream via using GZipStream with 'compress' option
			using (GZipStream zip = new GZipStream (ms, CompressionMode.Compress, true)) {
				zip.Write (buffer, 0, buffer.Length);
			}

			// Make the position is zero for copy the compressed data into out buffer
			ms.Position = 0;
			byte[] compressed = new byte[ms.Length];
			ms.Read(compressed, 0, compressed.Length);

			// Allocate the buffer for compression
			byte[] gzBuffer = new byte[compressed.Length + 4];

			// Save original file size to front of gzBuffer
			System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
			System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);

			return System.Convert.ToBase64String(gzBuffer);
		}

		/// <summary>
		/// Decompresses the string.
		/// </summary>
		/// <param name="compressedText">The compressed text.</param>
		/// <returns></returns>
		public static string DecompressString(string compressedText)
		{
			byte[] gzBuffer = System.Convert.FromBase64String(compressedText);

			using (MemoryStream ms = new MemoryStream())
			{
				int msgLength = BitConverter.ToInt32(gzBuffer, 0);
				ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

				byte[] buffer = new byte[msgLength];

				ms.Position = 0;
				using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
				{
					int offset = 0;
					int read;
					while (offset < buffer.Length && (read = zip.Read(buffer, offset, buffer.Length - offset)) > 0)
						offset += read;
				}

				return System.Text.Encoding.UTF8.GetString(buffer);
			}
		}

	}
}
