// Unity engine stand-in: Resources reads 001_Match/Resources as copied beside the program (plain replacement; the engine is not rebuilt here).
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			string file = Find(path);
			string name = Path.GetFileName(path);
			if (file != null && file.EndsWith(".controller") && (type == typeof(Object) || typeof(RuntimeAnimatorController).IsAssignableFrom(type)))
				return AnimatorController.Load(file, name);
			if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
				return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
			if (type == typeof(GameObject))
				return Cloner.Prefab(name, file);
			if (typeof(ScriptableObject).IsAssignableFrom(type))
				return Cloner.Asset(type, file, name);
			// missing art (sprites, textures, clips, materials, meshes, audio, video) is a blank placeholder
			if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
			{
				// Unity's Resources.Load gives null when nothing is at the path; this stub hands
				// back a new blank object of the asked type even then.
				Object blank = (Object)Activator.CreateInstance(type);
				blank.name = name;
				return blank;
			}
			return null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Host.resourcesPath, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f))))
				.Where(o => o != null).ToArray();
		}

		/// <summary>
		/// The operation comes back already complete, while Unity's finishes later.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Complete(); return op; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		static string Find(string path)
		{
			string full = Path.Combine(Host.resourcesPath, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name)
				.OrderBy(f => f.Length).FirstOrDefault();
		}
	}
}
