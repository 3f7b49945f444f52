// Unity engine stand-in: UnityEngine.Animator and AnimatorStateInfo (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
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

	// Keeps the parameters and, per layer, the state last played; a state's time runs over a placeholder clip length.
	public class Animator : Behaviour
	{
		internal const float PlaceholderClipLength = 1f;

		class State { public int fullPath, shortName; public float time; }

		static readonly List<Animator> live = new List<Animator>();
		static readonly uint[] crcTable = BuildCrcTable();

		static Animator() { Host.onEngineUpdate += Tick; }

		readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		readonly Dictionary<int, int> ints = new Dictionary<int, int>();
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		readonly Dictionary<int, State> layers = new Dictionary<int, State>();
		RuntimeAnimatorController controller;
		Vector3 lookAtPosition;
		float lookAtWeight;

		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public Vector3 rootPosition { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rootRotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set { if (!ReferenceEquals(controller, value)) { controller = value; layers.Clear(); } }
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
				foreach (State s in a.layers.Values) s.time += dt * a.speed;
			}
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
		// Triggers stay set until reset: the placeholder controllers have no transitions to consume them.
		public void SetTrigger(string name) { bools[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { bools[StringToHash(name)] = false; }

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			float time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * PlaceholderClipLength;
			layers[Math.Max(layer, 0)] = new State { fullPath = StringToHash(stateName), shortName = StringToHash(shortName), time = time };
		}
		public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f)
		{
			Play(stateName, layer, fixedTimeOffset / PlaceholderClipLength);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			if (layers.TryGetValue(layerIndex, out State s))
			{
				info.m_FullPath = s.fullPath;
				info.m_Name = s.shortName;
				info.m_NormalizedTime = s.time / PlaceholderClipLength;
			}
			return info;
		}

		// Returns the animator to its default state; the parameters stay as set.
		public void Rebind() { layers.Clear(); }

		// The placeholder controllers carry no state machines, so there are no behaviours on them.
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return new T[0]; }

		public void SetLookAtPosition(Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }
		public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
	}
}
