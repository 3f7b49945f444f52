// Unity engine stand-in: the image encoders behind Texture2D.EncodeToJPG and ScreenCapture (minimal PNG and baseline JPEG writers; the engine is not rebuilt here).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine.StandIn
{
	internal static class ImageFile
	{
		//---------------------------------------------------------------- PNG (RGBA, 8 bits, rows stored top first)
		public static byte[] Png(Color32[] pixels, int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++) { Color32 c = pixels[y * width + x]; z.WriteByte(c.r); z.WriteByte(c.g); z.WriteByte(c.b); z.WriteByte(c.a); }
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
			byte[] header = new byte[13];
			BigEndian(header, 0, width); BigEndian(header, 4, height);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = Crc(crc, head[i]);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(tail);
		}

		static readonly uint[] crcTable = CrcTable();
		static uint[] CrcTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
			return t;
		}
		static uint Crc(uint crc, byte b) { return crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8); }
		static void BigEndian(byte[] a, int at, int v) { a[at] = (byte)(v >> 24); a[at + 1] = (byte)(v >> 16); a[at + 2] = (byte)(v >> 8); a[at + 3] = (byte)v; }

		//---------------------------------------------------------------- JPEG (baseline, YCbCr 4:4:4, the standard tables of ITU T.81 Annex K)
		static readonly byte[] zigzag = {
			0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
			35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
		static readonly byte[] lumaQuant = {
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
			18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
		static readonly byte[] chromaQuant = {
			17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
			99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
		static readonly byte[] dcLumaBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
		static readonly byte[] dcChromaBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
		static readonly byte[] dcValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		static readonly byte[] acLumaBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
		static readonly byte[] acLumaValues = {
			0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07, 0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08,
			0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0, 0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
			0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59,
			0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
			0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6,
			0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
			0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };
		static readonly byte[] acChromaBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
		static readonly byte[] acChromaValues = {
			0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71, 0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91,
			0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0, 0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
			0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58,
			0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87,
			0x88, 0x89, 0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4,
			0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda,
			0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };

		static readonly float[,] cosTable = CosTable();
		static float[,] CosTable()
		{
			float[,] t = new float[8, 8];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++)
					t[x, u] = (float)(Math.Cos((2 * x + 1) * u * Math.PI / 16) * (u == 0 ? Math.Sqrt(0.125) : 0.5));
			return t;
		}

		class Huffman
		{
			public readonly int[] code = new int[256], size = new int[256];
			public readonly byte[] bits, values;
			public Huffman(byte[] bits, byte[] values)
			{
				this.bits = bits; this.values = values;
				int c = 0, k = 0;
				for (int len = 1; len <= 16; len++, c <<= 1)
					for (int i = 0; i < bits[len - 1]; i++, c++, k++) { code[values[k]] = c; size[values[k]] = len; }
			}
		}

		class BitWriter
		{
			public readonly MemoryStream output = new MemoryStream();
			int buffer, count;
			public void Write(int bits, int length)
			{
				for (int i = length - 1; i >= 0; i--)
				{
					buffer = (buffer << 1) | ((bits >> i) & 1);
					if (++count == 8) Flush();
				}
			}
			public void Write(Huffman table, int symbol) { Write(table.code[symbol], table.size[symbol]); }
			void Flush()
			{
				output.WriteByte((byte)buffer);
				if (buffer == 0xFF) output.WriteByte(0);
				buffer = count = 0;
			}
			public void Finish() { while (count != 0) Write(1, 1); }
		}

		public static byte[] Jpeg(Color32[] pixels, int width, int height, int quality)
		{
			quality = Mathf.Clamp(quality, 1, 100);
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			byte[][] quant = { Scale(lumaQuant, scale), Scale(chromaQuant, scale) };
			Huffman[] dc = { new Huffman(dcLumaBits, dcValues), new Huffman(dcChromaBits, dcValues) };
			Huffman[] ac = { new Huffman(acLumaBits, acLumaValues), new Huffman(acChromaBits, acChromaValues) };

			MemoryStream s = new MemoryStream();
			s.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, 0x4A, 0x46, 0x49, 0x46, 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
			s.Write(new byte[] { 0xFF, 0xDB, 0, 132 });
			for (int t = 0; t < 2; t++) { s.WriteByte((byte)t); for (int k = 0; k < 64; k++) s.WriteByte(quant[t][zigzag[k]]); }
			s.Write(new byte[] { 0xFF, 0xC0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
			int dhtLength = 2 + 4 * 17 + dcValues.Length * 2 + acLumaValues.Length + acChromaValues.Length;
			s.Write(new byte[] { 0xFF, 0xC4, (byte)(dhtLength >> 8), (byte)dhtLength });
			foreach ((int id, Huffman table) in new[] { (0x00, dc[0]), (0x10, ac[0]), (0x01, dc[1]), (0x11, ac[1]) })
			{
				s.WriteByte((byte)id); s.Write(table.bits); s.Write(table.values);
			}
			s.Write(new byte[] { 0xFF, 0xDA, 0, 12, 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });

			BitWriter writer = new BitWriter();
			int[] previousDc = new int[3];
			float[][] block = { new float[64], new float[64], new float[64] };
			for (int by = 0; by < height; by += 8)
				for (int bx = 0; bx < width; bx += 8)
				{
					for (int y = 0; y < 8; y++)
						for (int x = 0; x < 8; x++)
						{
							// JPEG rows run from the top; Unity's row 0 is the bottom. Edge blocks repeat the last pixel.
							int px = Math.Min(bx + x, width - 1), py = height - 1 - Math.Min(by + y, height - 1);
							Color32 c = pixels[py * width + px];
							block[0][y * 8 + x] = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b - 128f;
							block[1][y * 8 + x] = -0.168736f * c.r - 0.331264f * c.g + 0.5f * c.b;
							block[2][y * 8 + x] = 0.5f * c.r - 0.418688f * c.g - 0.081312f * c.b;
						}
					for (int comp = 0; comp < 3; comp++)
					{
						int t = comp == 0 ? 0 : 1;
						previousDc[comp] = EncodeBlock(writer, block[comp], quant[t], dc[t], ac[t], previousDc[comp]);
					}
				}
			writer.Finish();
			s.Write(writer.output.ToArray());
			s.Write(new byte[] { 0xFF, 0xD9 });
			return s.ToArray();
		}

		static byte[] Scale(byte[] table, int scale)
		{
			byte[] q = new byte[64];
			for (int i = 0; i < 64; i++) q[i] = (byte)Mathf.Clamp((table[i] * scale + 50) / 100, 1, 255);
			return q;
		}

		static int EncodeBlock(BitWriter w, float[] data, byte[] quant, Huffman dc, Huffman ac, int previousDc)
		{
			int[] coef = new int[64];
			for (int v = 0; v < 8; v++)
				for (int u = 0; u < 8; u++)
				{
					float sum = 0f;
					for (int y = 0; y < 8; y++)
						for (int x = 0; x < 8; x++)
							sum += data[y * 8 + x] * cosTable[x, u] * cosTable[y, v];
					coef[v * 8 + u] = (int)MathF.Round(sum / quant[v * 8 + u]);
				}
			int diff = coef[0] - previousDc;
			int category = Category(diff);
			w.Write(dc, category);
			if (category > 0) w.Write(diff < 0 ? diff + (1 << category) - 1 : diff, category);
			int run = 0;
			for (int k = 1; k < 64; k++)
			{
				int value = coef[zigzag[k]];
				if (value == 0) { run++; continue; }
				for (; run > 15; run -= 16) w.Write(ac, 0xF0);
				int size = Category(value);
				w.Write(ac, (run << 4) | size);
				w.Write(value < 0 ? value + (1 << size) - 1 : value, size);
				run = 0;
			}
			if (run > 0) w.Write(ac, 0x00);
			return coef[0];
		}

		static int Category(int value) { int n = 0; for (value = Math.Abs(value); value > 0; value >>= 1) n++; return n; }
	}
}
