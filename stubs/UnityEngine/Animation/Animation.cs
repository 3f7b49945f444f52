// Unity engine stand-in: UnityEngine.Animation (legacy) and AnimationState (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AnimationState
	{
		internal bool playing;

		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
		public AnimationClip clip { get; private set; }
		public string name { get; private set; }
		public float time { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	// Plays its clips over their length and sends the clips' events to the object's scripts; nothing is drawn.
	public class Animation : Behaviour
	{
		static readonly List<Animation> live = new List<Animation>();

		static Animation() { Host.onEngineUpdate += Tick; }

		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		bool clipSet, placeholderClip;

		internal override void Attach(GameObject go) { base.Attach(go); live.Add(this); }

		// An Animation of a placeholder object carries a blank clip, as the prefab's component would carry its clip.
		public AnimationClip clip
		{
			get { EnsureClip(); return defaultClip; }
			set { clipSet = true; placeholderClip = false; defaultClip = value; }
		}

		void EnsureClip()
		{
			if (!clipSet) { clipSet = placeholderClip = true; defaultClip = new AnimationClip { name = (gameObject?.name ?? "Animation") + "_clip" }; }
			if (placeholderClip && !states.Any(s => s.name == defaultClip.name)) states.Add(new AnimationState(defaultClip, defaultClip.name));
		}

		public bool isPlaying { get { return states.Any(s => s.playing); } }
		public AnimationState this[string name] { get { if (placeholderClip) EnsureClip(); return states.FirstOrDefault(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState(clip, newName));
		}
		public AnimationClip GetClip(string name) { return this[name]?.clip; }

		public bool Play()
		{
			AnimationClip c = clip;
			if (c == null) return false;
			if (this[c.name] == null) AddClip(c, c.name);
			return Play(c.name);
		}
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in states) if (s != state) { s.playing = false; s.time = 0f; }
			state.playing = true;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }
		public void Sample() { }

		static void Tick()
		{
			float dt = Time.deltaTime;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				Animation a = live[i];
				if (a.destroyed) { live.RemoveAt(i); continue; }
				if (a.gameObject == null || !a.isActiveAndEnabled) continue;
				for (int k = 0; k < a.states.Count; k++)
					if (a.states[k].playing) a.Advance(a.states[k], dt);
			}
		}

		void Advance(AnimationState s, float dt)
		{
			float from = s.time, to = s.time + dt;
			s.time = to;
			if (s.clip != null)
				foreach (AnimationEvent e in s.clip.events)
					if (e.time >= from && e.time < to || e.time == to && to >= s.length) Send(e);
			// A state always stops at its clip's end in this stub, since wrap modes are not kept,
			// so a clip that loops in Unity plays once here.
			if (s.time >= s.length) { s.playing = false; s.time = s.length; }
		}

		void Send(AnimationEvent e)
		{
			foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == e.functionName && x.GetParameters().Length <= 1);
				if (m == null) continue;
				// A parameter that is not an AnimationEvent gets the event's intParameter in this
				// stub; Unity passes stringParameter, floatParameter or objectReferenceParameter
				// to a string, float or object parameter.
				object arg = m.GetParameters().Length == 0 ? null : m.GetParameters()[0].ParameterType == typeof(AnimationEvent) ? e : (object)e.intParameter;
				Host.Call(mb, e.functionName, arg);
			}
		}
	}
}
