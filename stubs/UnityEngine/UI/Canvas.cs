// Unity engine stand-in: Canvas (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		// Before a canvas draws, the engine lays out what is marked for rebuild; nothing else is drawn here.
		public static void ForceUpdateCanvases() { UI.LayoutRebuilder.RebuildMarked(); }
	}
}
