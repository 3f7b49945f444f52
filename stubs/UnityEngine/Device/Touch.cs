// Unity engine stand-in: UnityEngine.Touch, TouchPhase, DeviceOrientation and Gyroscope; the host's click is the one touch; there is no gyroscope (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public class Gyroscope
	{
		internal Gyroscope() { }
	}
}
