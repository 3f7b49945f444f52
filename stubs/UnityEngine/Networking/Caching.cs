// Unity engine stand-in: UnityEngine.Caching, Cache and Hash128, the asset bundle cache kept in folders on disk (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Hash128 : IEquatable<Hash128>
	{
		readonly ulong high, low;
		Hash128(ulong high, ulong low) { this.high = high; this.low = low; }

		public bool isValid { get { return high != 0 || low != 0; } }

		// Hex digits in order, the first 32 counted, missing ones zero (what ToString writes reads back the same).
		public static Hash128 Parse(string hashString)
		{
			ulong h = 0, l = 0;
			for (int i = 0; i < 32; i++)
			{
				int d = hashString != null && i < hashString.Length ? Digit(hashString[i]) : 0;
				if (i < 16) h = (h << 4) | (uint)d; else l = (l << 4) | (uint)d;
			}
			return new Hash128(h, l);
		}
		static int Digit(char c)
		{
			if (c >= '0' && c <= '9') return c - '0';
			if (c >= 'a' && c <= 'f') return c - 'a' + 10;
			if (c >= 'A' && c <= 'F') return c - 'A' + 10;
			return 0;
		}

		public override string ToString() { return high.ToString("x16") + low.ToString("x16"); }
		public bool Equals(Hash128 other) { return high == other.high && low == other.low; }
		public override bool Equals(object obj) { return obj is Hash128 h && Equals(h); }
		public override int GetHashCode() { return HashCode.Combine(high, low); }
		public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
		public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
	}

	public struct Cache
	{
		internal readonly int handle;
		internal Cache(int handle) { this.handle = handle; }
		public bool valid { get { return Caching.PathOf(handle) != null; } }
		public bool ready { get { return valid; } }
		public string path { get { return Caching.PathOf(handle); } }
	}

	// A cached bundle lives at <cache path>/<bundle name from the url>/<hash>/__data.
	public static class Caching
	{
		static readonly List<string> added = new List<string>();
		static int writing = 1;

		// Handle 1 is the default cache under the current persistent data path; the added ones follow.
		internal static string PathOf(int handle)
		{
			if (handle == 1) return Path.Combine(Application.persistentDataPath, "Caching");
			return handle >= 2 && handle - 2 < added.Count ? added[handle - 2] : null;
		}
		static IEnumerable<string> AllPaths() { return Enumerable.Range(1, added.Count + 1).Select(PathOf); }

		public static bool ready { get { return true; } }
		public static Cache defaultCache { get { return new Cache(1); } }
		public static Cache currentCacheForWriting
		{
			get { return new Cache(writing); }
			set
			{
				if (!value.valid) throw new ArgumentException("Cache is invalid.");
				writing = value.handle;
			}
		}
		public static long spaceOccupied { get { return AllPaths().Sum(p => Entries(p).Sum(e => new FileInfo(Path.Combine(e, "__data")).Length)); } }

		public static Cache AddCache(string cachePath)
		{
			string full = Path.GetFullPath(cachePath);
			if (GetCacheByPath(full).valid) throw new InvalidOperationException("Cache with path '" + cachePath + "' has already been added.");
			Directory.CreateDirectory(full);
			added.Add(full);
			return new Cache(added.Count + 1);
		}

		public static Cache GetCacheByPath(string cachePath)
		{
			string full = Path.GetFullPath(cachePath).TrimEnd('/', '\\');
			for (int handle = 1; handle <= added.Count + 1; handle++)
				if (Path.GetFullPath(PathOf(handle)).TrimEnd('/', '\\') == full) return new Cache(handle);
			return new Cache(0);
		}

		public static bool IsVersionCached(string url, Hash128 hash) { return Find(url, hash) != null; }

		public static bool MarkAsUsed(string url, Hash128 hash)
		{
			string file = Find(url, hash);
			if (file == null) return false;
			File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
			return true;
		}

		// Removes the cached bundles only, not other files kept in a cache folder.
		public static bool ClearCache()
		{
			foreach (string path in AllPaths())
				foreach (string entry in Entries(path))
				{
					Directory.Delete(entry, true);
					string bundle = Path.GetDirectoryName(entry);
					if (!Directory.EnumerateFileSystemEntries(bundle).Any()) Directory.Delete(bundle);
				}
			return true;
		}

		static IEnumerable<string> Entries(string path)
		{
			if (!Directory.Exists(path)) return new string[0];
			return Directory.GetDirectories(path).SelectMany(Directory.GetDirectories).Where(d => File.Exists(Path.Combine(d, "__data"))).ToArray();
		}

		internal static string Find(string url, Hash128 hash)
		{
			string name = BundleName(url);
			foreach (string path in AllPaths())
			{
				string file = Path.Combine(path, name, hash.ToString(), "__data");
				if (File.Exists(file)) return file;
			}
			return null;
		}

		internal static void Store(string url, Hash128 hash, byte[] data)
		{
			string dir = Path.Combine(currentCacheForWriting.path, BundleName(url), hash.ToString());
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "__data");
			File.WriteAllBytes(file + ".tmp", data);
			File.Move(file + ".tmp", file, true);
		}

		// A bundle is cached under the file name of its url, without the query.
		internal static string BundleName(string url)
		{
			Uri uri;
			string path = Uri.TryCreate(url, UriKind.Absolute, out uri) ? Uri.UnescapeDataString(uri.AbsolutePath) : url.Split('?')[0];
			return Path.GetFileName(path.TrimEnd('/'));
		}

		static uint[] crcTable;
		internal static uint Crc32(byte[] data)
		{
			if (crcTable == null)
			{
				uint[] table = new uint[256];
				for (uint i = 0; i < 256; i++)
				{
					uint c = i;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					table[i] = c;
				}
				crcTable = table;
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return ~crc;
		}
	}
}
