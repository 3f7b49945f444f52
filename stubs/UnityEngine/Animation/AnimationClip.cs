// Unity engine stand-in: UnityEngine.Motion, AnimationClip and AnimationEvent (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Motion : Object { }

	// A placeholder clip: no curves, a length of one second unless set, and the events added to it.
	public class AnimationClip : Motion
	{
		readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

		public float length { get; set; } = 1f;
		public AnimationEvent[] events
		{
			get { return eventList.ToArray(); }
			set { eventList.Clear(); if (value != null) eventList.AddRange(value); }
		}
		public void AddEvent(AnimationEvent evt) { eventList.Add(evt); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	public class AnimationEvent
	{
		public string functionName { get; set; } = "";
		public float time { get; set; }
		public int intParameter { get; set; }
	}
}
