// Unity engine stand-in: UnityEngine.ScreenCapture; nothing is drawn, so a capture is a blank (opaque black) PNG of the screen's size (plain replacement; the engine is not rebuilt here).
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class ScreenCapture
	{
		// Unity writes a PNG whatever the file's extension, relative paths under the working folder.
		public static void CaptureScreenshot(string filename)
		{
			Color32[] pixels = new Color32[Screen.width * Screen.height];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(0, 0, 0, 255);
			File.WriteAllBytes(filename, ImageFile.Png(pixels, Screen.width, Screen.height));
		}
	}
}
