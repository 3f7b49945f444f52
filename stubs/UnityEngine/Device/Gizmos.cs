// Unity engine stand-in: UnityEngine.Gizmos; nothing is drawn, the colour is kept (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
