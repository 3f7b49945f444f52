// Unity engine stand-in: UnityEngine.EventSystems.UIBehaviour (plain replacement; the engine is not rebuilt here).
namespace UnityEngine.EventSystems
{
	// The host reaches these lifecycle methods by name, as the engine does.
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		public virtual bool IsActive() { return isActiveAndEnabled; }
		protected virtual void OnRectTransformDimensionsChange() { }
		internal void DimensionsChanged() { if (isActiveAndEnabled) OnRectTransformDimensionsChange(); }
	}
}
