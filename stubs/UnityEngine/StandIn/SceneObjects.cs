// Unity engine stand-in: the objects an engine scene or a prefab holds besides its script, as blank placeholders (plain replacement; the engine is not rebuilt here).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine.StandIn
{
	/// <summary>A line <c>/PATH +CLASS ...</c> of a <c>.prefab</c> file is an object the prefab holds at PATH (names may have spaces;
	/// parents are made as needed), carrying each CLASS (an engine or a game component). Engine scenes are not written: a scene N
	/// whose objects the code finds by name has such a list, <c>Scenes/N.prefab</c> beside the program, of its root objects.</summary>
	internal static class SceneObjects
	{
		internal static void Load(string sceneName, SceneManagement.Scene scene)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Scenes", sceneName + ".prefab");
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) Make(line, null, scene);
		}

		/// <summary>Makes the object a <c>/PATH</c> line names under root (null: at the scene's root); false for other lines.</summary>
		internal static bool Make(string line, Transform root, SceneManagement.Scene scene)
		{
			line = line.Trim();
			if (!line.StartsWith("/")) return false;
			int plus = line.IndexOf(" +", StringComparison.Ordinal);
			Transform at = root;
			foreach (string part in (plus < 0 ? line : line.Substring(0, plus)).Trim().Substring(1).Split('/'))
			{
				Transform found = at == null ? Host.Roots().FirstOrDefault(o => o.name == part && o.scene == scene)?.transform : at.Find(part);
				if (found == null)
				{
					GameObject go = new GameObject(part) { scene = scene, asset = root != null && root.gameObject.asset };
					if (at != null) go.transform.SetParent(at, false);
					found = go.transform;
				}
				at = found;
			}
			if (plus >= 0)
				foreach (string name in line.Substring(plus).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
					at.gameObject.AddComponent(FindType(name.TrimStart('+'), typeof(Component)) ?? throw new InvalidOperationException("no class " + name + " for " + line));
			return true;
		}

		/// <summary>A class of that name (a game class first, then an engine one) of the kind given.</summary>
		internal static Type FindType(string name, Type kind)
		{
			return AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
				.Where(t => t.Name == name && kind.IsAssignableFrom(t) && !t.IsAbstract)
				.OrderBy(t => t.Namespace == null ? 0 : t.Namespace == "UnityEngine" ? 1 : 2).FirstOrDefault();
		}
	}
}
