/*
 * The SDK's gzip stream. UHUtil.Compress wraps it in a BufferedStream over a MemoryStream and
 * reads the MemoryStream once the buffered stream is disposed, so disposing must write the gzip
 * trailer and (unless leaveOpen) close the underlying stream. The deflate and gzip framing is
 * handed on to System.IO.Compression.GZipStream, so the bytes are standard gzip (RFC 1952) that
 * any gzip reader unpacks.
 */
using System;
using System.IO;

namespace MelriBex.Compression
{
	public class GZipStream : Stream
	{
		private System.IO.Compression.GZipStream inner;
		private readonly CompressionMode mode;

		public GZipStream(Stream stream, CompressionMode mode) : this(stream, mode, false)
		{
		}

		public GZipStream(Stream stream, CompressionMode mode, bool leaveOpen)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			this.mode = mode;
			System.IO.Compression.CompressionMode m = mode == CompressionMode.Compress
				? System.IO.Compression.CompressionMode.Compress
				: System.IO.Compression.CompressionMode.Decompress;
			inner = new System.IO.Compression.GZipStream(stream, m, leaveOpen);
		}

		public Stream BaseStream { get { return inner == null ? null : inner.BaseStream; } }

		public override bool CanRead { get { return inner != null && mode == CompressionMode.Decompress; } }
		public override bool CanWrite { get { return inner != null && mode == CompressionMode.Compress; } }
		public override bool CanSeek { get { return false; } }

		public override long Length { get { throw new NotSupportedException(); } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override int Read(byte[] array, int offset, int count)
		{
			EnsureNotDisposed();
			if (mode != CompressionMode.Decompress)
				throw new InvalidOperationException("Reading from the compression stream is not supported.");
			return inner.Read(array, offset, count);
		}

		public override void Write(byte[] array, int offset, int count)
		{
			EnsureNotDisposed();
			if (mode != CompressionMode.Compress)
				throw new InvalidOperationException("Writing to the compression stream is not supported.");
			inner.Write(array, offset, count);
		}

		public override void Flush()
		{
			EnsureNotDisposed();
			inner.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && inner != null)
					inner.Dispose();
			}
			finally
			{
				inner = null;
				base.Dispose(disposing);
			}
		}

		private void EnsureNotDisposed()
		{
			if (inner == null)
				throw new ObjectDisposedException(null, "Can not access a closed Stream.");
		}
	}
}
