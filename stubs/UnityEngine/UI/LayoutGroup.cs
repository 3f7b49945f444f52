// Unity engine stand-in: UnityEngine.UI layout interfaces, LayoutGroup and the horizontal and vertical layout groups (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutElement
	{
		void CalculateLayoutInputHorizontal();
		void CalculateLayoutInputVertical();
		float minWidth { get; }
		float preferredWidth { get; }
		float flexibleWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		float flexibleHeight { get; }
		int layoutPriority { get; }
	}

	public interface ILayoutController
	{
		void SetLayoutHorizontal();
		void SetLayoutVertical();
	}

	public interface ILayoutGroup : ILayoutController { }
	public interface ILayoutSelfController : ILayoutController { }

	// Places its active child rects; its own minimum, preferred and flexible sizes come from them. Children are anchored at its top left.
	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
	{
		[SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
		readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
		Vector2 m_TotalMinSize, m_TotalPreferredSize, m_TotalFlexibleSize;
		internal int childSignature;

		protected RectTransform rectTransform { get { return transform as RectTransform; } }
		protected List<RectTransform> rectChildren { get { return m_RectChildren; } }

		/// <summary>
		/// Keeps every active child; Unity also drops a child whose ILayoutIgnorer reports
		/// ignoreLayout, which this stub never checks.
		/// </summary>
		public virtual void CalculateLayoutInputHorizontal()
		{
			m_RectChildren.Clear();
			for (int i = 0; i < transform.childCount; i++)
				if (transform.GetChild(i) is RectTransform rt && rt.gameObject.activeInHierarchy) m_RectChildren.Add(rt);
		}
		public abstract void CalculateLayoutInputVertical();
		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();

		public virtual float minWidth { get { return m_TotalMinSize.x; } }
		public virtual float preferredWidth { get { return m_TotalPreferredSize.x; } }
		public virtual float flexibleWidth { get { return m_TotalFlexibleSize.x; } }
		public virtual float minHeight { get { return m_TotalMinSize.y; } }
		public virtual float preferredHeight { get { return m_TotalPreferredSize.y; } }
		public virtual float flexibleHeight { get { return m_TotalFlexibleSize.y; } }
		public virtual int layoutPriority { get { return 0; } }

		protected float GetTotalMinSize(int axis) { return axis == 0 ? m_TotalMinSize.x : m_TotalMinSize.y; }
		protected float GetTotalPreferredSize(int axis) { return axis == 0 ? m_TotalPreferredSize.x : m_TotalPreferredSize.y; }
		protected float GetTotalFlexibleSize(int axis) { return axis == 0 ? m_TotalFlexibleSize.x : m_TotalFlexibleSize.y; }

		protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
		{
			if (axis == 0) { m_TotalMinSize.x = totalMin; m_TotalPreferredSize.x = totalPreferred; m_TotalFlexibleSize.x = totalFlexible; }
			else { m_TotalMinSize.y = totalMin; m_TotalPreferredSize.y = totalPreferred; m_TotalFlexibleSize.y = totalFlexible; }
		}

		protected float GetAlignmentOnAxis(int axis) { return axis == 0 ? ((int)m_ChildAlignment % 3) * 0.5f : ((int)m_ChildAlignment / 3) * 0.5f; }

		/// <summary>
		/// With no padding in this stub, the offset is just the free space times the alignment;
		/// Unity starts it at the leading padding and counts both paddings as used space.
		/// </summary>
		protected float GetStartOffset(int axis, float requiredSpace)
		{
			return (Size(rectTransform, axis) - requiredSpace) * GetAlignmentOnAxis(axis);
		}

		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos)
		{
			if (rect == null) return;
			Anchor(rect);
			Vector2 p = rect.anchoredPosition;
			if (axis == 0) p.x = pos + rect.sizeDelta.x * rect.pivot.x;
			else p.y = -pos - rect.sizeDelta.y * (1f - rect.pivot.y);
			rect.anchoredPosition = p;
		}

		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
		{
			if (rect == null) return;
			Anchor(rect);
			Vector2 s = rect.sizeDelta;
			if (axis == 0) s.x = size; else s.y = size;
			rect.sizeDelta = s;
			SetChildAlongAxis(rect, axis, pos);
		}

		static void Anchor(RectTransform rect)
		{
			Vector2 topLeft = new Vector2(0f, 1f);
			if (rect.anchorMin != topLeft) rect.anchorMin = topLeft;
			if (rect.anchorMax != topLeft) rect.anchorMax = topLeft;
		}

		internal static float Size(RectTransform rect, int axis) { Rect r = rect.rect; return axis == 0 ? r.width : r.height; }

		/// <summary>
		/// Marks the rect at once; Unity instead defers the mark to a later frame when SetDirty is
		/// called while a layout rebuild is running.
		/// </summary>
		protected void SetDirty() { if (rectTransform != null && IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }

		protected override void OnEnable() { base.OnEnable(); LayoutRebuilder.groups.Add(this); SetDirty(); }
		protected override void OnDisable()
		{
			LayoutRebuilder.groups.Remove(this);
			if (rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			base.OnDisable();
		}
		protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); SetDirty(); }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing = 0f;
		[SerializeField] protected bool m_ChildForceExpandWidth = true;
		[SerializeField] protected bool m_ChildForceExpandHeight = true;
		[SerializeField] protected bool m_ChildControlWidth = false;
		[SerializeField] protected bool m_ChildControlHeight = false;

		public float spacing { get { return m_Spacing; } set { if (m_Spacing == value) return; m_Spacing = value; SetDirty(); } }

		void GetChildSizes(RectTransform child, int axis, out float min, out float preferred, out float flexible)
		{
			bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
			if (!control)
			{
				min = axis == 0 ? child.sizeDelta.x : child.sizeDelta.y;
				preferred = min;
				flexible = 0f;
			}
			else
			{
				min = LayoutUtility.GetMinSize(child, axis);
				preferred = LayoutUtility.GetPreferredSize(child, axis);
				flexible = LayoutUtility.GetFlexibleSize(child, axis);
			}
			if (axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight) flexible = Mathf.Max(flexible, 1f);
		}

		/// <summary>
		/// The totals hold no padding, since this stub has none; Unity adds the group's padding on
		/// the axis to the min and preferred totals.
		/// </summary>
		protected void CalcAlongAxis(int axis, bool isVertical)
		{
			float totalMin = 0f, totalPreferred = 0f, totalFlexible = 0f;
			bool alongOtherAxis = isVertical ^ (axis == 1);
			foreach (RectTransform child in rectChildren)
			{
				GetChildSizes(child, axis, out float min, out float preferred, out float flexible);
				if (alongOtherAxis)
				{
					totalMin = Mathf.Max(min, totalMin);
					totalPreferred = Mathf.Max(preferred, totalPreferred);
					totalFlexible = Mathf.Max(flexible, totalFlexible);
				}
				else
				{
					totalMin += min + m_Spacing;
					totalPreferred += preferred + m_Spacing;
					totalFlexible += flexible;
				}
			}
			if (!alongOtherAxis && rectChildren.Count > 0) { totalMin -= m_Spacing; totalPreferred -= m_Spacing; }
			SetLayoutInputForAxis(totalMin, Mathf.Max(totalMin, totalPreferred), totalFlexible, axis);
		}

		protected void SetChildrenAlongAxis(int axis, bool isVertical)
		{
			float size = Size(rectTransform, axis);
			bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
			float alignment = GetAlignmentOnAxis(axis);
			if (isVertical ^ (axis == 1))
			{
				foreach (RectTransform child in rectChildren)
				{
					GetChildSizes(child, axis, out float min, out float preferred, out float flexible);
					float required = Mathf.Clamp(size, min, flexible > 0f ? size : preferred);
					float start = GetStartOffset(axis, required);
					float own = axis == 0 ? child.sizeDelta.x : child.sizeDelta.y;
					if (control) SetChildAlongAxis(child, axis, start, required);
					else SetChildAlongAxis(child, axis, start + (required - own) * alignment);
				}
				return;
			}
			float pos = 0f, flexibleMultiplier = 0f;
			float surplus = size - GetTotalPreferredSize(axis);
			if (surplus > 0f)
			{
				if (GetTotalFlexibleSize(axis) == 0f) pos = GetStartOffset(axis, GetTotalPreferredSize(axis));
				else flexibleMultiplier = surplus / GetTotalFlexibleSize(axis);
			}
			float minMaxLerp = 0f;
			if (GetTotalMinSize(axis) != GetTotalPreferredSize(axis))
				minMaxLerp = Mathf.Clamp01((size - GetTotalMinSize(axis)) / (GetTotalPreferredSize(axis) - GetTotalMinSize(axis)));
			foreach (RectTransform child in rectChildren)
			{
				GetChildSizes(child, axis, out float min, out float preferred, out float flexible);
				float childSize = Mathf.Lerp(min, preferred, minMaxLerp) + flexible * flexibleMultiplier;
				float own = axis == 0 ? child.sizeDelta.x : child.sizeDelta.y;
				if (control) SetChildAlongAxis(child, axis, pos, childSize);
				else SetChildAlongAxis(child, axis, pos + (childSize - own) * alignment);
				pos += childSize + m_Spacing;
			}
		}
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, false); }
		public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, false); }
		public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, false); }
		public override void SetLayoutVertical() { SetChildrenAlongAxis(1, false); }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, true); }
		public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, true); }
		public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, true); }
		public override void SetLayoutVertical() { SetChildrenAlongAxis(1, true); }
	}
}
