// Unity engine stand-in: Time, advanced by the host's frame loop (plain replacement; the engine is not rebuilt here).
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float unscaledDeltaTime { get { return Host.unscaledDeltaTime; } }
		public static float time { get { return Host.time; } }
		public static float unscaledTime { get { return Host.unscaledTime; } }
		public static float realtimeSinceStartup { get { return Host.RealTime(); } }
		public static float timeSinceLevelLoad { get { return Host.time - Host.levelLoadTime; } }
		public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get { return Host.frameCount; } }
	}
}
