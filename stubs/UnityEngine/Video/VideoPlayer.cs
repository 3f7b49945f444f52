// Unity engine stand-in: UnityEngine.Video.VideoPlayer and VideoClip (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.Video
{
	// A placeholder clip holds no frames; its length is one second unless set.
	public class VideoClip : Object
	{
		public double length { get; set; } = 1.0;
	}

	// Plays its clip over the clip's length in real time (frames of the host), then raises loopPointReached; nothing is drawn.
	public class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		static readonly List<VideoPlayer> live = new List<VideoPlayer>();

		static VideoPlayer() { Host.onEngineUpdate += Tick; }

		readonly Dictionary<ushort, float> audioVolumes = new Dictionary<ushort, float>();
		VideoClip videoClip;
		bool playing;

		public event EventHandler loopPointReached;

		public VideoClip clip { get { return videoClip; } set { if (!ReferenceEquals(videoClip, value)) { videoClip = value; playing = false; time = 0.0; } } }
		public RenderTexture targetTexture { get; set; }
		public bool isPlaying { get { return playing; } }
		public double time { get; set; }

		internal override void Attach(GameObject go) { base.Attach(go); live.Add(this); }

		public void Play()
		{
			if (!isActiveAndEnabled) { Debug.LogWarning("Cannot Play a disabled VideoPlayer."); return; }
			if (videoClip != null) playing = true;
		}
		public void Stop() { playing = false; time = 0.0; }
		public void SetDirectAudioVolume(ushort trackIndex, float volume) { audioVolumes[trackIndex] = volume; }

		static void Tick()
		{
			float dt = Time.unscaledDeltaTime;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				VideoPlayer v = live[i];
				if (v.destroyed) { live.RemoveAt(i); continue; }
				if (!v.playing) continue;
				if (v.gameObject == null || !v.isActiveAndEnabled) { v.Stop(); continue; }
				v.time += dt;
				if (v.time < v.videoClip.length) continue;
				v.playing = false; v.time = v.videoClip.length;
				v.loopPointReached?.Invoke(v);
			}
		}
	}
}
