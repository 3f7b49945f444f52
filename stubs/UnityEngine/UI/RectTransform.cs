// Unity engine stand-in: RectTransform (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	// The anchored position is the pivot's offset from the anchor reference point in the parent's rect; it is kept in localPosition.
	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }

		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		Rect ParentRect() { return parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); }
		Vector2 AnchorReference()
		{
			Rect r = ParentRect();
			return new Vector2(r.x + r.width * (m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x), r.y + r.height * (m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y));
		}

		public Rect rect
		{
			get
			{
				Rect r = ParentRect();
				float w = r.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = r.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}

		public Vector2 anchoredPosition
		{
			get { Vector2 a = AnchorReference(); Vector3 p = localPosition; return new Vector2(p.x - a.x, p.y - a.y); }
			set { Vector2 a = AnchorReference(); localPosition = new Vector3(a.x + value.x, a.y + value.y, localPosition.z); }
		}

		// Anchors and pivot keep the anchored position, as the engine does; the rect moves or resizes instead.
		public Vector2 anchorMin { get { return m_AnchorMin; } set { if (m_AnchorMin.Equals(value)) return; Vector2 a = anchoredPosition; m_AnchorMin = value; anchoredPosition = a; Changed(); } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { if (m_AnchorMax.Equals(value)) return; Vector2 a = anchoredPosition; m_AnchorMax = value; anchoredPosition = a; Changed(); } }
		public Vector2 pivot { get { return m_Pivot; } set { if (m_Pivot.Equals(value)) return; Vector2 a = anchoredPosition; m_Pivot = value; anchoredPosition = a; Changed(); } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { if (m_SizeDelta.Equals(value)) return; m_SizeDelta = value; Changed(); } }

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMin;
				sizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMax;
				sizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Rect r = ParentRect();
			Vector2 s = m_SizeDelta;
			if (axis == Axis.Horizontal) s.x = size - r.width * (m_AnchorMax.x - m_AnchorMin.x);
			else s.y = size - r.height * (m_AnchorMax.y - m_AnchorMin.y);
			sizeDelta = s;
		}

		/// <summary>
		/// A null or short array throws here; Unity instead logs an error and leaves the array
		/// untouched.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
			fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
			fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
			fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
		}

		// The engine tells the UI behaviours of a resized rect, and of the rects anchored in it.
		void Changed()
		{
			if (gameObject == null || !gameObject.activeInHierarchy) return;
			foreach (EventSystems.UIBehaviour b in gameObject.GetComponentsInChildren<EventSystems.UIBehaviour>()) b.DimensionsChanged();
		}
	}
}
