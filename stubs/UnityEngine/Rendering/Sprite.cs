// Unity engine stand-in: UnityEngine.Sprite and UnityEngine.U2D.SpriteAtlas (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;

namespace UnityEngine
{
	// A sprite asset that has no file here is blank; its texture is a blank texture of the same name.
	public class Sprite : Object
	{
		Texture2D tex;

		public Texture2D texture { get { if (tex == null) tex = new Texture2D { name = name }; return tex; } }
	}
}

namespace UnityEngine.U2D
{
	// The atlas's art is not here: it hands out a blank sprite named as asked, one per name.
	public class SpriteAtlas : Object
	{
		readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		public Sprite GetSprite(string name)
		{
			if (!sprites.TryGetValue(name, out Sprite s) || s == null) sprites[name] = s = new Sprite { name = name };
			return s;
		}
	}
}
