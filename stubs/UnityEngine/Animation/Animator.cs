// Unity engine stand-in: UnityEngine.Animator and AnimatorStateInfo (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int m_FullPath, m_Name;
		internal float m_NormalizedTime;

		public int fullPathHash { get { return m_FullPath; } }
		public int shortNameHash { get { return m_Name; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_FullPath || h == m_Name; }
	}

	// Keeps the parameters and, per layer, the state played. With a controller file's states (AnimatorController) it plays each state
	// over its clip length, follows the transitions its parameters take and calls the state machine behaviours on the states, as the
	// engine does; other states are kept as played, their time running over a placeholder clip length.
	public class Animator : Behaviour
	{
		internal const float PlaceholderClipLength = 1f;

		class State { public string path; public int fullPath, shortName; public float time; public AnimatorController.State asset; public bool entered; }

		static readonly List<Animator> live = new List<Animator>();
		static readonly uint[] crcTable = BuildCrcTable();

		static Animator() { Host.onEngineUpdate += Tick; }

		readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		readonly Dictionary<int, int> ints = new Dictionary<int, int>();
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		readonly Dictionary<int, State> layers = new Dictionary<int, State>();
		readonly List<(string machine, StateMachineBehaviour behaviour)> behaviours = new List<(string, StateMachineBehaviour)>();
		RuntimeAnimatorController controller;
		AnimatorController asset;
		Vector3 lookAtPosition;
		float lookAtWeight;

		public float speed { get; set; } = 1f;
		/// <summary>
		/// The flag is only kept: no clip moves anything in this stub, so the transform is never
		/// changed by root motion, whatever its value.
		/// </summary>
		public bool applyRootMotion { get; set; }
		public Vector3 rootPosition { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rootRotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				if (ReferenceEquals(controller, value)) return;
				controller = value;
				layers.Clear();
				RuntimeAnimatorController source = value;
				while (source is AnimatorOverrideController over) source = over.runtimeAnimatorController;
				if (ReferenceEquals(asset, source)) return;
				asset = source as AnimatorController;
				behaviours.Clear();
				if (asset != null)
					foreach ((string machine, Type type) b in asset.behaviours)
						behaviours.Add((b.machine, (StateMachineBehaviour)Activator.CreateInstance(b.type)));
			}
		}

		internal override void Attach(GameObject go) { base.Attach(go); live.Add(this); }

		static void Tick()
		{
			float dt = Time.deltaTime;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				Animator a = live[i];
				if (a.destroyed) { live.RemoveAt(i); continue; }
				if (a.gameObject == null || !a.isActiveAndEnabled) continue;
				if (a.asset != null && !a.layers.ContainsKey(0) && a.asset.defaultState != null) a.Enter(0, a.asset.defaultState, 0f);
				foreach (KeyValuePair<int, State> layer in a.layers.ToArray()) a.Advance(layer.Key, layer.Value, dt * a.speed);
			}
		}

		void Advance(int layer, State s, float dt)
		{
			if (!s.entered) { s.entered = true; Callback(s, (b, info) => b.OnStateEnter(this, info, layer), layer); }
			s.time += dt;
			if (asset != null)
				foreach (AnimatorController.Transition t in asset.transitions)
					if ((t.from == "*" || AnimatorController.InMachine(s.path, t.from)) && t.to != s.asset && Holds(t, s))
					{
						foreach ((int hash, char op, float value) c in t.conditions) if (c.op == 't') bools[c.hash] = false;
						// Unity blends over the transition's duration and keeps the source state
						// current until it ends; here the target state is entered at once, at time
						// 0, and advanced in the same frame.
						Enter(layer, t.to, 0f);
						Advance(layer, layers[layer], 0f);
						return;
					}
			if (layers.TryGetValue(layer, out State now) && now == s) Callback(s, (b, info) => b.OnStateUpdate(this, info, layer), layer);
		}

		bool Holds(AnimatorController.Transition t, State s)
		{
			if (t.exit && s.time < Length(s)) return false;
			foreach ((int hash, char op, float value) c in t.conditions)
			{
				float v = ints.TryGetValue(c.hash, out int n) ? n : floats.TryGetValue(c.hash, out float f) ? f : bools.TryGetValue(c.hash, out bool b) && b ? 1f : 0f;
				if (c.op == 't' ? v == 0f : c.op == '=' ? v != c.value : c.op == '>' ? v <= c.value : v >= c.value) return false;
			}
			return true;
		}

		void Enter(int layer, AnimatorController.State to, float time)
		{
			if (layers.TryGetValue(layer, out State old) && old.entered) Callback(old, (b, info) => b.OnStateExit(this, info, layer), layer);
			layers[layer] = new State { path = to.path, fullPath = to.fullPath, shortName = to.shortName, time = time, asset = to };
		}

		void Callback(State s, Action<StateMachineBehaviour, AnimatorStateInfo> call, int layer)
		{
			if (behaviours.Count == 0) return;
			AnimatorStateInfo info = Info(s);
			for (int i = 0; i < behaviours.Count; i++)
				if (AnimatorController.InMachine(s.path, behaviours[i].machine))
				{
					try { call(behaviours[i].behaviour, info); }
					catch (Exception e) { Host.exceptions.Add(e); Debug.LogException(e); }
				}
		}

		float Length(State s) { return s.asset != null ? s.asset.clip.length : PlaceholderClipLength; }

		AnimatorStateInfo Info(State s)
		{
			return new AnimatorStateInfo { m_FullPath = s.fullPath, m_Name = s.shortName, m_NormalizedTime = s.time / Length(s) };
		}

		// Unity hashes names with CRC32.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return (int)~crc;
		}

		static uint[] BuildCrcTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}

		public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(StringToHash(name), out float v) ? v : 0f; }
		public void SetInteger(string name, int value) { ints[StringToHash(name)] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(StringToHash(name), out int v) ? v : 0; }
		public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(StringToHash(name), out bool v) && v; }
		// A trigger stays set until a transition uses it or it is reset.
		public void SetTrigger(string name) { bools[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { bools[StringToHash(name)] = false; }

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			// Layer -1 means layer 0 in this stub, while Unity, given -1, plays the first state of
			// that name in any layer.
			layer = Math.Max(layer, 0);
			AnimatorController.State found = asset?.Find(stateName);
			float length = found != null ? found.clip.length : PlaceholderClipLength;
			float time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * length;
			if (found != null) { Enter(layer, found, time); return; }
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			if (layers.TryGetValue(layer, out State old) && old.entered) Callback(old, (b, info) => b.OnStateExit(this, info, layer), layer);
			layers[layer] = new State { path = stateName, fullPath = StringToHash(stateName), shortName = StringToHash(shortName), time = time };
		}
		public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f)
		{
			AnimatorController.State found = asset?.Find(stateName);
			// No blending happens in this stub: the target state is played at once from the offset
			// and the duration is ignored, where Unity cross-fades over it.
			Play(stateName, layer, fixedTimeOffset / (found != null ? found.clip.length : PlaceholderClipLength));
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return layers.TryGetValue(layerIndex, out State s) ? Info(s) : new AnimatorStateInfo();
		}

		// Returns the animator to its default state; the parameters stay as set.
		public void Rebind() { layers.Clear(); }

		// The behaviours the controller's state machines carry (one set for each animator, as the engine makes them).
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return behaviours.Select(b => b.behaviour).OfType<T>().ToArray(); }

		/// <summary>
		/// Both look-at values are only stored; unlike Unity, no IK pass reads them and no bone
		/// turns.
		/// </summary>
		public void SetLookAtPosition(Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }
		public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
	}
}
