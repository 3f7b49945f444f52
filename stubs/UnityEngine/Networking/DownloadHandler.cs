// Unity engine stand-in: UnityEngine.Networking download/upload handlers and UnityWebRequestAssetBundle (plain replacement; the engine is not rebuilt here).
using System;
using System.Text;

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		byte[] received;
		public bool isDone { get; private set; }
		public byte[] data { get { return received; } }
		public string text
		{
			get
			{
				if (received == null) return null;
				int skip = received.Length >= 3 && received[0] == 0xEF && received[1] == 0xBB && received[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(received, skip, received.Length - skip);
			}
		}
		// Takes the whole reply on the main thread; returns an error text when the data cannot be used.
		internal virtual string Receive(byte[] body, bool success) { received = body; isDone = true; return null; }
		public virtual void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		readonly string url;
		readonly Hash128 hash;
		readonly uint crc;
		bool fromCache;
		public AssetBundle assetBundle { get; private set; }

		public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { this.url = url; this.hash = hash; this.crc = crc; }

		public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }

		// The cached copy of this url and hash, when there is one: the request then reads it instead of downloading.
		internal string CachedFile()
		{
			string file = hash.isValid ? Caching.Find(url, hash) : null;
			fromCache = file != null;
			return file;
		}

		internal override string Receive(byte[] body, bool success)
		{
			base.Receive(body, success);
			if (!success) return null;
			if (!fromCache && crc != 0)
			{
				uint actual = Caching.Crc32(body);
				if (actual != crc) return string.Format("CRC Mismatch. Provided {0}, calculated {1} from data. Will not load AssetBundle '{2}'", crc, actual, Caching.BundleName(url));
			}
			string error;
			assetBundle = AssetBundle.Open(body, Caching.BundleName(url), out error);
			if (assetBundle == null) return error;
			if (!fromCache && hash.isValid) Caching.Store(url, hash, body);
			return null;
		}
	}

	public class UploadHandler : IDisposable
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }
		public float progress { get; internal set; }
		public virtual void Dispose() { }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}

	public static class UnityWebRequestAssetBundle
	{
		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
		{
			return new UnityWebRequest(uri, "GET", new DownloadHandlerAssetBundle(uri, hash, crc), null);
		}
	}
}
