// Unity engine stand-in: UnityEngine.Texture, Texture2D, TextureFormat and RenderTexture (plain replacement; the engine is not rebuilt here).
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14 }

	// A texture asset that has no file here is blank; its size is 4x4, as Unity's own blank textures.
	public class Texture : Object
	{
		internal int w = 4, h = 4;

		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	// Keeps its pixels (row 0 at the bottom, as in Unity) and encodes them for real.
	public class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D() : this(4, 4) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			w = width; h = height;
			pixels = new Color32[width * height];
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != pixels.Length) throw new UnityException("Texture2D.SetPixels: size of data to be filled was larger than the size of data held by the texture.");
			for (int i = 0; i < colors.Length; i++) pixels[i] = colors[i];
		}
		public void Apply() { }

		// Reads from the current render target, the screen or RenderTexture.active; nothing is drawn there, so it reads opaque black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color32 blank = new Color32(0, 0, 0, 255);
			for (int y = destY; y < destY + (int)source.height && y < h; y++)
				for (int x = destX; x < destX + (int)source.width && x < w; x++)
					if (x >= 0 && y >= 0) pixels[y * w + x] = blank;
		}

		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		public byte[] EncodeToJPG(int quality) { return ImageFile.Jpeg(pixels, w, h, quality); }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture() : this(256, 256, 24) { }
		public RenderTexture(int width, int height, int depth) { w = width; h = height; }

		// Frees the texture's memory on the device; nothing is held here.
		public void Release() { }
	}
}
