// Unity engine stand-in: UnityEngine.UI.Scrollbar (plain replacement; the engine is not rebuilt here).
namespace UnityEngine.UI
{
	public class Scrollbar : Selectable { }
}
