// Unity engine stand-in: UnityEngine.AudioBehaviour, AudioSource and AudioClip (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	// A placeholder clip holds no samples; its length is 0 seconds unless set.
	public class AudioClip : Object
	{
		public float length { get; set; }
		public bool UnloadAudioData() { return true; }
	}

	public class AudioBehaviour : Behaviour { }

	// Keeps its settings and runs over the clip's length in real time, as a playing source would; no sound is made.
	public class AudioSource : AudioBehaviour
	{
		static readonly List<AudioSource> live = new List<AudioSource>();

		static AudioSource() { Host.onEngineUpdate += Tick; }

		bool playing, paused, wasActive;
		float delay, position;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return playing && !paused; } }

		internal override void Attach(GameObject go) { base.Attach(go); live.Add(this); }

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			playing = true; paused = false;
			this.delay = delay; position = 0f;
		}
		public void Stop() { playing = paused = false; position = 0f; }
		public void Pause() { if (playing) paused = true; }
		public void UnPause() { paused = false; }

		static void Tick()
		{
			float dt = Time.unscaledDeltaTime;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				AudioSource a = live[i];
				if (a.destroyed) { live.RemoveAt(i); continue; }
				bool active = a.gameObject != null && a.isActiveAndEnabled;
				if (active && !a.wasActive && a.playOnAwake && a.clip != null) a.Play();
				a.wasActive = active;
				if (!active) { if (a.playing) a.Stop(); continue; }
				if (a.isPlaying) a.Advance(dt);
			}
		}

		void Advance(float dt)
		{
			if (delay > 0f) { delay -= dt; return; }
			float length = clip != null ? clip.length : 0f;
			position += dt;
			if (position < length) return;
			if (loop) position = length > 0f ? position % length : 0f;
			else Stop();
		}
	}
}
