// Unity engine stand-in: UnityEngine.UI.ContentSizeFitter (plain replacement; the engine is not rebuilt here).
namespace UnityEngine.UI
{
	// Sizes its own rect to the minimum or preferred size of its layout elements when the layout is rebuilt.
	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : EventSystems.UIBehaviour, ILayoutSelfController
	{
		public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }

		[SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
		[SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

		public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; SetDirty(); } }
		public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; SetDirty(); } }

		RectTransform rectTransform { get { return transform as RectTransform; } }

		void Fit(int axis)
		{
			FitMode fit = axis == 0 ? m_HorizontalFit : m_VerticalFit;
			if (fit == FitMode.Unconstrained || rectTransform == null) return;
			float size = fit == FitMode.MinSize ? LayoutUtility.GetMinSize(rectTransform, axis) : LayoutUtility.GetPreferredSize(rectTransform, axis);
			rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
		}

		public virtual void SetLayoutHorizontal() { Fit(0); }
		public virtual void SetLayoutVertical() { Fit(1); }

		void SetDirty() { if (IsActive() && rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
		protected override void OnEnable() { base.OnEnable(); SetDirty(); }
		protected override void OnRectTransformDimensionsChange() { SetDirty(); }
	}
}
