// Unity engine stand-in: the host's frame loop and object registry (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
	public static class Host
	{
		public enum Phase { Start, Update, EndOfFrame }

		public class Invocation
		{
			public readonly string method;
			public float at;
			public readonly float repeat;
			public Invocation(string method, float at, float repeat) { this.method = method; this.at = at; this.repeat = repeat; }
		}

		/// <summary>Length of one frame in seconds when frames run at a fixed step.</summary>
		public static float frameStep = 1f / 30f;
		/// <summary>Folder that Resources.Load reads, by default the Resources folder beside the program.</summary>
		public static string resourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool quitRequested;
		/// <summary>Engine parts that advance each frame after Update (animators, tweens, players), as the engine's own systems do.</summary>
		public static event Action onEngineUpdate;
		/// <summary>Exceptions that the engine caught from the game's callbacks (it logs them and goes on, as Unity does).</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float at)> delayedDestroy = new List<(Object, float)>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pendingLoads = new List<(string, LoadSceneMode, AsyncOperation)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<MethodInfo, Func<object, object, object>> invokers = new Dictionary<MethodInfo, Func<object, object, object>>();
		// the behaviours are listed again only when objects or components come or go
		static int version;
		static int behavioursVersion = -1;
		static MonoBehaviour[] behaviours;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Vector2 touchPoint;
		internal static TouchPhase? touchPhase;
		internal static GameObject touched;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static float time, unscaledTime, deltaTime, unscaledDeltaTime, timeScale = 1f, levelLoadTime;
		internal static int frameCount;

		public static void Reset()
		{
			// an object made while the others go (a singleton asked for in OnDisable) goes too
			for (int pass = 0; pass < 3 && objects.Count > 0; pass++)
			{
				foreach (GameObject go in objects.ToArray()) DestroyNow(go);
				objects.RemoveAll(o => o.destroyed);
			}
			objects.Clear(); delayedDestroy.Clear(); pendingDestroy.Clear(); pendingLoads.Clear(); keysDown.Clear(); keysUp.Clear(); touchPhase = null; touched = null; exceptions.Clear();
			time = unscaledTime = deltaTime = unscaledDeltaTime = levelLoadTime = 0f; timeScale = 1f; frameCount = 0;
			quitRequested = false;
			SceneManager.active = new Scene("");
		}

		internal static void Register(GameObject go) { objects.Add(go); version++; }
		internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed && !o.asset).ToArray(); }
		public static IEnumerable<GameObject> Roots() { return Live().Where(o => o.transform.parent == null); }

		/// <summary>Raises one Input.GetKeyDown for the next frame, and its Input.GetKeyUp (the key let go) in the frame after.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		internal static bool IsKeyDown(KeyCode key) { return keysDown.Contains(key); }
		internal static bool IsKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>A click as a phone's touch at the target's screen point (its rect's centre; an overlay canvas's world points are screen points):
		/// the finger down in one frame, run now (the mouse button down there), then the target's OnPointerClick, raised as the event system
		/// raises it when the finger lifts, in the next frame.</summary>
		public static void Click(EventSystems.IPointerClickHandler target)
		{
			RectTransform rect = (RectTransform)((Component)target).transform;
			touchPoint = rect.TransformPoint(rect.rect.center);
			touchPhase = TouchPhase.Began;
			touched = rect.gameObject;
			RunFrames(1);
			target.OnPointerClick(new EventSystems.PointerEventData(EventSystems.EventSystem.current));
		}

		//---------------------------------------------------------------- frames
		public static void RunFrames(int count) { for (int i = 0; i < count && !quitRequested; i++) Frame(frameStep); }

		/// <summary>Runs frames at real speed for the given seconds, so that replies from the network arrive between frames.</summary>
		public static void RunFor(float seconds)
		{
			double end = clock.Elapsed.TotalSeconds + seconds;
			double last = clock.Elapsed.TotalSeconds;
			while (!quitRequested && clock.Elapsed.TotalSeconds < end)
			{
				System.Threading.Thread.Sleep(15);
				double now = clock.Elapsed.TotalSeconds;
				Frame((float)(now - last));
				last = now;
			}
		}

		public static void Frame(float step)
		{
			LoadPendingScenes();
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			unscaledTime += step;
			time += deltaTime;

			MonoBehaviour[] all = Behaviours();
			foreach (MonoBehaviour mb in all)
				if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
				{
					mb.started = true;
					if (Call(mb, "Start", null) is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
				}
			foreach (MonoBehaviour mb in all) if (mb.started && Alive(mb)) Call(mb, "FixedUpdate", null);
			foreach (MonoBehaviour mb in all) if (mb.started && Alive(mb)) Call(mb, "Update", null);
			onEngineUpdate?.Invoke();
			foreach (MonoBehaviour mb in all)
			{
				if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				if (mb.invocations.Count > 0) RunInvokes(mb);
				if (mb.coroutines.Count > 0) foreach (Coroutine co in mb.coroutines.ToArray()) co.Step(Phase.Update);
			}
			foreach (MonoBehaviour mb in all) if (mb.started && Alive(mb)) Call(mb, "LateUpdate", null);
			foreach (MonoBehaviour mb in all) if (mb.started && Alive(mb)) Call(mb, "OnGUI", null);
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.coroutines.Count > 0 && mb.gameObject.activeInHierarchy)
					foreach (Coroutine co in mb.coroutines.ToArray()) co.Step(Phase.EndOfFrame);

			foreach ((Object obj, float at) d in delayedDestroy.ToArray())
				if (time >= d.at) { delayedDestroy.Remove(d); pendingDestroy.Add(d.obj); }
			foreach (Object obj in pendingDestroy.ToArray()) DestroyNow(obj);
			pendingDestroy.Clear();
			keysUp.Clear();
			keysUp.UnionWith(keysDown);
			keysDown.Clear();
			touchPhase = touchPhase == TouchPhase.Began ? TouchPhase.Ended : (TouchPhase?)null;
		}

		/// <summary>Ends the run as a phone's player does when the user leaves the app: every behaviour hears OnApplicationPause(true),
		/// the frames go on for two seconds and while web requests are in flight (at most 5 s), then every behaviour hears OnApplicationQuit.</summary>
		public static void ApplicationQuit()
		{
			quitRequested = false;
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnApplicationPause", true);
			RunFor(2f);
			double end = clock.Elapsed.TotalSeconds + 3;
			while (Networking.Transfer.inFlight > 0 && !quitRequested && clock.Elapsed.TotalSeconds < end) RunFor(0.05f);
			quitRequested = true;
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnApplicationQuit", null);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.isActiveAndEnabled; }
		static MonoBehaviour[] Behaviours()
		{
			if (behavioursVersion != version)
			{
				behaviours = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed).ToArray();
				behavioursVersion = version;
			}
			return behaviours;
		}

		static void RunInvokes(MonoBehaviour mb)
		{
			foreach (Invocation inv in mb.invocations.ToArray())
			{
				if (time < inv.at || !mb.invocations.Contains(inv)) continue;
				if (inv.repeat > 0f) inv.at += inv.repeat; else mb.invocations.Remove(inv);
				Call(mb, inv.method, null);
			}
		}

		//---------------------------------------------------------------- lifecycle
		internal static void Added(Component c)
		{
			version++;
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Notify(mb);
		}

		internal static void RefreshActivation(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Notify(mb);
			foreach (Transform child in go.transform.children.ToArray()) RefreshActivation(child.gameObject);
		}

		static void Notify(MonoBehaviour mb)
		{
			if (!mb.awoken && mb.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
				if (mb.destroyed) return;
			}
			bool now = mb.isActiveAndEnabled;
			if (now == mb.enabledNotified) return;
			mb.enabledNotified = now;
			if (!mb.gameObject.activeInHierarchy) mb.StopAllCoroutines();
			Call(mb, now ? "OnEnable" : "OnDisable", null);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (t > 0f) delayedDestroy.Add((obj, time + t));
			else if (!obj.destroyPending) { obj.destroyPending = true; pendingDestroy.Add(obj); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			version++;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.parent?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Transform tr) DestroyNow(tr.gameObject);
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enabledNotified) { mb.enabledNotified = false; Call(mb, "OnDisable", null); }
				mb.coroutines.Clear();
				mb.invocations.Clear();
				if (mb.awoken) Call(mb, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		/// <summary>Calls a message method by name, of any access, as the engine does; exceptions are logged.</summary>
		internal static object Call(object target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg == null ? 0 : 1) ?? (arg == null ? Find(target.GetType(), name, 1) : null);
			if (m == null) return null;
			try { return Invoker(m)(target, arg); }
			catch (Exception e)
			{
				exceptions.Add(e);
				Debug.LogException(e);
				return null;
			}
		}

		// a compiled call of the method (reflection's Invoke is slow for the calls made each frame)
		static Func<object, object, object> Invoker(MethodInfo m)
		{
			if (invokers.TryGetValue(m, out Func<object, object, object> f)) return f;
			var target = System.Linq.Expressions.Expression.Parameter(typeof(object));
			var arg = System.Linq.Expressions.Expression.Parameter(typeof(object));
			ParameterInfo[] ps = m.GetParameters();
			var call = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Convert(target, m.DeclaringType), m,
				ps.Select(p => (System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Convert(arg, p.ParameterType)));
			System.Linq.Expressions.Expression body = m.ReturnType == typeof(void)
				? System.Linq.Expressions.Expression.Block(call, System.Linq.Expressions.Expression.Constant(null))
				: (System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Convert(call, typeof(object));
			return invokers[m] = System.Linq.Expressions.Expression.Lambda<Func<object, object, object>>(body, target, arg).Compile();
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition);
			methods[(type, name, args)] = found;
			return found;
		}

		//---------------------------------------------------------------- scenes
		internal static void QueueLoad(string name, LoadSceneMode mode, AsyncOperation op) { pendingLoads.Add((name, mode, op)); }

		/// <summary>Loads the queued scenes now: a scene named N holds one GameObject N carrying the MonoBehaviour class named N.</summary>
		public static void LoadPendingScenes()
		{
			foreach ((string name, LoadSceneMode mode, AsyncOperation op) load in pendingLoads.ToArray())
			{
				pendingLoads.Remove(load);
				Scene scene = new Scene(load.name);
				if (load.mode == LoadSceneMode.Single)
				{
					foreach (GameObject go in Roots().ToArray())
						if (go.scene != Scene.DontDestroyOnLoad) DestroyNow(go);
					// what the old scene's OnDestroy destroys is gone before the new scene starts, as in the engine
					foreach (Object obj in pendingDestroy.ToArray()) DestroyNow(obj);
					pendingDestroy.Clear();
					SceneManager.active = scene;
					levelLoadTime = time;
				}
				SceneObjects.Load(load.name, scene);
				Type type = Cloner.FindClass(load.name);
				GameObject root = new GameObject(load.name) { constructing = true };
				root.scene = scene;
				if (type != null) Cloner.Fill(root.AddComponent(type));
				else Debug.LogWarning("Scene '" + load.name + "' has no class of that name; it holds an empty object.");
				root.constructing = false;
				RefreshActivation(root);
				SceneManager.RaiseLoaded(scene, load.mode);
				load.op?.Complete();
			}
		}

		internal static void UnloadScene(string name)
		{
			foreach (GameObject go in Roots().ToArray())
				if (go.scene.name == name) DestroyNow(go);
		}


		internal static float RealTime() { return (float)clock.Elapsed.TotalSeconds; }
	}
}
