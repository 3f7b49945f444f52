/*
 * The byte array an encoder writes a deflate block into. Bits are collected least significant
 * first (deflate's bit order) and go out a byte at a time; FlushBits pads the pending bits with
 * zeros to the next byte boundary. WriteUInt16 writes the low byte first, as the LEN and NLEN
 * fields of a stored block need. BitsInBuffer is the number of bits still waiting, which
 * CopyEncoder keeps free on top of its padding (100 free bytes and 3 pending bits leave room for
 * 92 bytes of data).
 */
using System;

namespace MelriBex.Compression
{
	internal class OutputBuffer
	{
		private byte[] byteBuffer;
		private int pos;
		private uint bitBuf;
		private int bitCount;

		public OutputBuffer()
		{
		}

		public OutputBuffer(byte[] output)
		{
			UpdateBuffer(output);
		}

		internal void UpdateBuffer(byte[] output)
		{
			byteBuffer = output;
			pos = 0;
		}

		internal int BytesWritten { get { return pos; } }

		internal int FreeBytes { get { return byteBuffer.Length - pos; } }

		internal int BitsInBuffer { get { return bitCount; } }

		internal void WriteBits(int n, uint bits)
		{
			System.Diagnostics.Debug.Assert(n <= 16, "at most 16 bits at a time");
			bitBuf |= bits << bitCount;
			bitCount += n;
			while (bitCount >= 8)
			{
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf >>= 8;
				bitCount -= 8;
			}
		}

		internal void FlushBits()
		{
			if (bitCount > 0)
			{
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf = 0;
				bitCount = 0;
			}
		}

		internal void WriteUInt16(ushort value)
		{
			System.Diagnostics.Debug.Assert(FreeBytes >= 2, "no room for two bytes");
			FlushBits();
			byteBuffer[pos++] = (byte)value;
			byteBuffer[pos++] = (byte)(value >> 8);
		}

		internal void WriteBytes(byte[] byteArray, int offset, int count)
		{
			System.Diagnostics.Debug.Assert(FreeBytes >= count, "no room for the bytes");
			FlushBits();
			Buffer.BlockCopy(byteArray, offset, byteBuffer, pos, count);
			pos += count;
		}
	}
}
