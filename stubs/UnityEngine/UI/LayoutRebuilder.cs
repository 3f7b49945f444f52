// Unity engine stand-in: UnityEngine.UI.LayoutRebuilder and LayoutUtility (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	// Lays out a rect's subtree as the engine does: sizes bottom up, then placement top down, width before height.
	// Marked roots, and groups whose active children changed, are laid out once a frame after Update.
	public static class LayoutRebuilder
	{
		static readonly List<RectTransform> marked = new List<RectTransform>();
		internal static readonly List<LayoutGroup> groups = new List<LayoutGroup>();

		static LayoutRebuilder() { StandIn.Host.onEngineUpdate += Frame; }

		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null || !layoutRoot.gameObject.activeInHierarchy) return;
			Calculate(layoutRoot, e => e.CalculateLayoutInputHorizontal());
			Control(layoutRoot, c => c.SetLayoutHorizontal());
			Calculate(layoutRoot, e => e.CalculateLayoutInputVertical());
			Control(layoutRoot, c => c.SetLayoutVertical());
		}

		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect == null) return;
			RectTransform root = rect;
			while (root.parent is RectTransform p && Enabled<ILayoutGroup>(p).Any()) root = p;
			if (root == rect && !Enabled<ILayoutController>(root).Any()) return;
			if (!marked.Contains(root)) marked.Add(root);
		}

		// A rebuild that resizes a marked rect marks it again; a few passes settle it, as the engine's next frames would.
		internal static void RebuildMarked()
		{
			for (int pass = 0; pass < 8 && marked.Count > 0; pass++)
			{
				RectTransform[] roots = marked.ToArray();
				marked.Clear();
				foreach (RectTransform root in roots) if (root != null) ForceRebuildLayoutImmediate(root);
			}
		}

		/// <summary>
		/// Unity marks a group when its children change, through OnTransformChildrenChanged; this
		/// stub has no such callback and instead compares a hash of the active children's instance
		/// IDs each frame.
		/// </summary>
		static void Frame()
		{
			foreach (LayoutGroup g in groups.ToArray())
			{
				if (g == null) continue;
				int signature = 17;
				foreach (Transform child in g.transform.children)
					if (child.gameObject.activeInHierarchy) signature = signature * 31 + child.GetInstanceID();
				if (signature != g.childSignature) { g.childSignature = signature; MarkLayoutForRebuild(g.transform as RectTransform); }
			}
			RebuildMarked();
		}

		static IEnumerable<T> Enabled<T>(Transform t) where T : class
		{
			return t.gameObject.GetComponents<T>().Where(c => !(c is Behaviour b) || b.isActiveAndEnabled);
		}

		static void Calculate(Transform rect, Action<ILayoutElement> action)
		{
			ILayoutElement[] elements = Enabled<ILayoutElement>(rect).ToArray();
			// Unity goes down into the children whenever a layout group component is present, even
			// a disabled one; this stub needs an enabled one.
			if (elements.Length == 0 && !Enabled<ILayoutGroup>(rect).Any()) return;
			foreach (Transform child in rect.children.ToArray())
				if (child is RectTransform) Calculate(child, action);
			foreach (ILayoutElement e in elements) action(e);
		}

		static void Control(Transform rect, Action<ILayoutController> action)
		{
			ILayoutController[] controllers = Enabled<ILayoutController>(rect).ToArray();
			if (controllers.Length == 0) return;
			foreach (ILayoutController c in controllers) if (c is ILayoutSelfController) action(c);
			foreach (ILayoutController c in controllers) if (!(c is ILayoutSelfController)) action(c);
			foreach (Transform child in rect.children.ToArray())
				if (child is RectTransform) Control(child, action);
		}
	}

	// A rect's layout sizes: of its enabled layout elements, those of the highest priority count, the largest value wins.
	public static class LayoutUtility
	{
		public static float GetPreferredWidth(RectTransform rect) { return Math.Max(Property(rect, e => e.minWidth, 0f), Property(rect, e => e.preferredWidth, 0f)); }
		public static float GetPreferredHeight(RectTransform rect) { return Math.Max(Property(rect, e => e.minHeight, 0f), Property(rect, e => e.preferredHeight, 0f)); }
		internal static float GetMinSize(RectTransform rect, int axis) { return axis == 0 ? Property(rect, e => e.minWidth, 0f) : Property(rect, e => e.minHeight, 0f); }
		internal static float GetPreferredSize(RectTransform rect, int axis) { return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect); }
		internal static float GetFlexibleSize(RectTransform rect, int axis) { return axis == 0 ? Property(rect, e => e.flexibleWidth, 0f) : Property(rect, e => e.flexibleHeight, 0f); }

		static float Property(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
		{
			if (rect == null) return 0f;
			float value = defaultValue;
			int maxPriority = int.MinValue;
			foreach (ILayoutElement e in rect.gameObject.GetComponents<ILayoutElement>())
			{
				if (e is Behaviour b && !b.isActiveAndEnabled) continue;
				int priority = e.layoutPriority;
				if (priority < maxPriority) continue;
				float prop = property(e);
				if (prop < 0f) continue;
				if (priority > maxPriority) { value = prop; maxPriority = priority; }
				else if (prop > value) value = prop;
			}
			return value;
		}
	}
}
