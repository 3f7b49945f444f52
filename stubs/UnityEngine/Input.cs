// Unity engine stand-in: Input, fed by the host's `key` command, down in one frame and up in the next (plain replacement; the engine is not rebuilt here).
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
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static void ResetInputAxes() { }

		// The desktop player has no touch screen, gyroscope or orientation sensor.
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
	}
}
