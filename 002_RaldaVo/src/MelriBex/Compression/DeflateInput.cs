/*
 * A window on the bytes waiting to be encoded: the array, where the unread part starts and how
 * many bytes are left. CopyEncoder.GetBlock copies up to Count bytes from StartIndex and then
 * consumes them, so the next block continues where this one ended.
 */

namespace MelriBex.Compression
{
	internal class DeflateInput
	{
		private byte[] buffer;
		private int count;
		private int startIndex;

		internal byte[] Buffer
		{
			get { return buffer; }
			set { buffer = value; }
		}

		internal int Count
		{
			get { return count; }
			set { count = value; }
		}

		internal int StartIndex
		{
			get { return startIndex; }
			set { startIndex = value; }
		}

		internal void ConsumeBytes(int n)
		{
			System.Diagnostics.Debug.Assert(n <= count, "cannot consume more bytes than are left");
			startIndex += n;
			count -= n;
			System.Diagnostics.Debug.Assert(startIndex + count <= buffer.Length, "the window must stay inside the buffer");
		}
	}
}
