// Unity engine stand-in: UnityEngine.Rendering.PostProcessing (volume, profile, effect settings) (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
	public class PostProcessEffectSettings : ScriptableObject
	{
		public bool active = true;
	}

	public sealed class Bloom : PostProcessEffectSettings { }
	public sealed class ColorGrading : PostProcessEffectSettings { }
	public sealed class DepthOfField : PostProcessEffectSettings { }

	public sealed class PostProcessProfile : ScriptableObject
	{
		public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

		public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
		{
			foreach (PostProcessEffectSettings s in settings)
				if (s is T found) { outSetting = found; return true; }
			outSetting = null;
			return false;
		}
	}

	// A volume of a placeholder object has a blank profile: it holds no effects.
	public sealed class PostProcessVolume : MonoBehaviour
	{
		PostProcessProfile profileInstance;

		public PostProcessProfile profile
		{
			get { if (profileInstance == null) profileInstance = ScriptableObject.CreateInstance<PostProcessProfile>(); return profileInstance; }
			set { profileInstance = value; }
		}
	}
}
