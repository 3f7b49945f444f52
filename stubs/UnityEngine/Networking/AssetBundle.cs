// Unity engine stand-in: UnityEngine.AssetBundle, here a ZIP file whose entries are the named assets (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt", ".md", "" };

		readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
		readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		AssetBundle(string name) { this.name = name; }

		internal static AssetBundle Open(byte[] data, string name, out string error)
		{
			error = null;
			AssetBundle bundle = new AssetBundle(name);
			try
			{
				using ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
				foreach (ZipArchiveEntry entry in zip.Entries)
				{
					if (entry.FullName.EndsWith("/")) continue;
					using Stream s = entry.Open();
					MemoryStream m = new MemoryStream();
					s.CopyTo(m);
					bundle.entries[entry.FullName.Replace('\\', '/')] = m.ToArray();
				}
				return bundle;
			}
			catch (InvalidDataException)
			{
				error = "Failed to decompress data for the AssetBundle '" + name + "'.";
				return null;
			}
		}

		// Unity lower-cases the asset paths of a bundle; the assets keep their names.
		public string[] GetAllAssetNames() { return entries.Keys.Select(p => p.ToLowerInvariant()).ToArray(); }
		public bool Contains(string name) { return Matches(name).Any(); }

		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
		public Object LoadAsset(string name, Type type)
		{
			string path = Matches(name).FirstOrDefault(p => Fits(p, type));
			return path == null ? null : Load(path, type);
		}

		public T[] LoadAllAssets<T>() where T : Object
		{
			return entries.Keys.Where(p => Fits(p, typeof(T))).Select(p => Load(p, typeof(T)) as T).Where(a => a != null).ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object asset in loaded.Values)
					if (!(asset is GameObject) && !(asset is Component)) Host.DestroyNow(asset);
			loaded.Clear();
			entries.Clear();
			destroyed = true;
		}

		// An entry matches by its path, its file name, or its file name without extension, ignoring case.
		IEnumerable<string> Matches(string name)
		{
			string key = (name ?? "").Replace('\\', '/').ToLowerInvariant();
			return entries.Keys.Where(p => p.ToLowerInvariant() == key)
				.Concat(entries.Keys.Where(p => Path.GetFileName(p).ToLowerInvariant() == key))
				.Concat(entries.Keys.Where(p => Path.GetFileNameWithoutExtension(p).ToLowerInvariant() == key)).Distinct();
		}

		static bool Fits(string path, Type type)
		{
			string ext = Path.GetExtension(path).ToLowerInvariant();
			bool text = textExtensions.Contains(ext), prefab = ext == ".prefab", asset = ext == ".asset";
			if (type == typeof(Object)) return true;
			if (type == typeof(TextAsset)) return text || asset;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return prefab;
			if (typeof(ScriptableObject).IsAssignableFrom(type)) return asset;
			return !text && !prefab && !asset && type.IsSubclassOf(typeof(Object));
		}

		Object Load(string path, Type type)
		{
			if (loaded.TryGetValue((path, type), out Object found)) return found;
			string stem = Path.GetFileNameWithoutExtension(path);
			byte[] data = entries[path];
			Object asset;
			if (type == typeof(GameObject) || (type == typeof(Object) && Path.GetExtension(path).ToLowerInvariant() == ".prefab")) asset = Cloner.Prefab(stem);
			else if (typeof(Component).IsAssignableFrom(type)) asset = Cloner.Prefab(stem).GetComponent(type);
			else if (type == typeof(TextAsset) || type == typeof(Object)) asset = new TextAsset(data) { name = stem };
			else if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				asset = Cloner.Asset(type, null, stem);
				Cloner.FromJson(new TextAsset(data).text, asset);
			}
			else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
			{
				// art (sprites, textures, clips, materials …) is a blank placeholder, as Resources gives for missing art
				asset = (Object)Activator.CreateInstance(type);
				asset.name = stem;
			}
			else asset = null;
			return loaded[(path, type)] = asset;
		}
	}
}
