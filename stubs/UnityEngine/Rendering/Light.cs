// Unity engine stand-in: UnityEngine.Light, LightType, LightShadows, ReflectionProbe, Projector and RenderSettings (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Disc = 4 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	// Keeps its settings; nothing is lit.
	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float bounceIntensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; } = LightShadows.None;
		public float shadowStrength { get; set; } = 1f;
	}

	public class ReflectionProbe : Behaviour
	{
		public Texture customBakedTexture { get; set; }
		public float intensity { get; set; } = 1f;
	}

	public class Projector : Behaviour
	{
		public float orthographicSize { get; set; } = 10f;
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; } = new Material { name = "Default-Skybox" };
		public static Color ambientLight { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
	}
}
