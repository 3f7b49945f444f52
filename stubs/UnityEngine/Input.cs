// Unity engine stand-in: Input, fed by the host's `key` and `click` commands (a click is a touch at the clicked object, the mouse alike), down in one frame and up in the next (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, L = 108, Q = 113, S = 115, W = 119, X = 120, Z = 122,
		KeypadEnter = 271, F1 = 282, F2 = 283
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return StandIn.Host.IsKeyDown(key); }
		public static bool GetKeyUp(KeyCode key) { return StandIn.Host.IsKeyUp(key); }
		public static bool GetKey(KeyCode key) { return StandIn.Host.IsKeyDown(key); }
		public static bool GetMouseButton(int button) { return button == 0 && StandIn.Host.touchPhase == TouchPhase.Began; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && StandIn.Host.touchPhase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && StandIn.Host.touchPhase == TouchPhase.Ended; }
		public static Vector3 mousePosition { get { return StandIn.Host.touchPoint; } }
		public static void ResetInputAxes() { }

		// One finger, the host's click; no gyroscope or orientation sensor.
		public static int touchCount { get { return StandIn.Host.touchPhase == null ? 0 : 1; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
			return new Touch { position = StandIn.Host.touchPoint, phase = StandIn.Host.touchPhase.Value };
		}
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
	}
}
