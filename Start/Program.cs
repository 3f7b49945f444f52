// The host's part (Unity's player stand-in): creates the first scene's object, loads the first scene and runs frames,
// reading host commands one a line from a script file or standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.StandIn;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "LogoScene";
		TextReader commands = Console.In;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--script") commands = new StreamReader(args[i + 1]);
		}
		Assembly.Load("Game");

		// the object that the first scene holds; the host keeps it for the whole run
		Type manager = Cloner.FindClass("g_AppManager");
		if (manager != null) UnityEngine.Object.DontDestroyOnLoad(new GameObject("g_AppManager", manager));
		SceneManager.LoadScene(scene);
		Host.RunFrames(1);

		string line;
		while (!Host.quitRequested && (line = commands.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word[0].StartsWith("#")) continue;
			try { Run(word); }
			catch (Exception e) { Console.WriteLine("host: " + line + ": " + e); }
		}
		Host.ApplicationQuit();
		return 0;
	}

	static void Run(string[] word)
	{
		switch (word[0])
		{
			case "frames": Host.RunFrames(int.Parse(word[1])); break;
			case "wait": Host.RunFor(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
			case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true)); Host.RunFrames(1); break;
			case "click": Host.Click((IPointerClickHandler)Find<Selectable>(word[1], word.Length > 2 ? int.Parse(word[2]) : 1, c => c is IPointerClickHandler)); Host.RunFrames(1); break;
			case "type": Find<InputField>(word[1]).text = word.Length > 2 ? word[2] : ""; Host.RunFrames(1); break;
			case "dump": foreach (GameObject root in Host.Roots()) Dump(root.transform, 0); break;
			case "quit": Host.quitRequested = true; break;
			default: Console.WriteLine("host: unknown command " + word[0]); break;
		}
	}

	// The active component of that UI kind whose GameObject name or path ends with the given name (the nth of them, from 1).
	static T Find<T>(string name, int nth = 1, Func<T, bool> kind = null) where T : Component
	{
		T found = Host.Roots().SelectMany(r => r.GetComponentsInChildren<T>())
			.Where(c => (kind == null || kind(c)) && (c.name == name || Path(c.transform).EndsWith("/" + name.TrimStart('/')))).Skip(nth - 1).FirstOrDefault();
		if (found == null) throw new InvalidOperationException("no active " + typeof(T).Name + " named " + name);
		return found;
	}

	static string Path(Transform t) { return t.parent == null ? "/" + t.name : Path(t.parent) + "/" + t.name; }

	static void Dump(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string text = string.Join(" ", t.gameObject.GetComponents<Text>().Select(c => "\"" + c.text + "\"")
			.Concat(t.gameObject.GetComponents<InputField>().Select(c => "\"" + c.text + "\"")));
		string kinds = string.Join(",", t.gameObject.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
		string at = !(t is RectTransform) && t.position != Vector3.zero ? " at " + t.position : "";		// an object in the world: where it is
		Console.WriteLine(new string(' ', depth * 2) + t.name + (kinds.Length > 0 ? " [" + kinds + "]" : "") + at + (text.Length > 0 ? " " + text : ""));
		foreach (Transform child in t) Dump(child, depth + 1);
	}
}
