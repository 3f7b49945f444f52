// Unity engine stand-in: UnityEngine.UI.ScrollRect (plain replacement; the engine is not rebuilt here).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Moves its content inside the view as drags arrive; after a drag the content glides (inertia) and springs back inside the view (elastic).
	// Overlay canvases put screen points and world points in the same space, so a pointer position is read as a world point.
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		/// <summary>
		/// This stub takes no scroll-wheel events and drives no scrollbars; Unity's ScrollRect also
		/// handles IScrollHandler and keeps its scrollbars in step with the content.
		/// </summary>
		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content;
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		[SerializeField] MovementType m_MovementType = MovementType.Elastic;
		[SerializeField] float m_Elasticity = 0.1f;
		[SerializeField] bool m_Inertia = true;
		[SerializeField] float m_DecelerationRate = 0.135f;
		[SerializeField] RectTransform m_Viewport;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		Vector2 m_PointerStartLocalCursor = Vector2.zero;
		protected Vector2 m_ContentStartPosition = Vector2.zero;
		protected Bounds m_ContentBounds;
		Bounds m_ViewBounds;
		Vector2 m_Velocity;
		bool m_Dragging;
		Vector2 m_PrevPosition = Vector2.zero;
		Bounds m_PrevContentBounds;
		Bounds m_PrevViewBounds;
		readonly Vector3[] m_Corners = new Vector3[4];

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

		public Vector2 normalizedPosition
		{
			get { return new Vector2(GetNormalizedPosition(0), GetNormalizedPosition(1)); }
			set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
		}
		public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
		public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

		float GetNormalizedPosition(int axis)
		{
			UpdateBounds();
			float contentSize = Get(m_ContentBounds.size, axis), viewSize = Get(m_ViewBounds.size, axis);
			float contentMin = Get(m_ContentBounds.min, axis), viewMin = Get(m_ViewBounds.min, axis);
			if (contentSize <= viewSize || Math.Abs(contentSize - viewSize) < 1e-5f) return viewMin > contentMin ? 1f : 0f;
			return (viewMin - contentMin) / (contentSize - viewSize);
		}

		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null) return;
			UpdateBounds();
			float hiddenLength = Get(m_ContentBounds.size, axis) - Get(m_ViewBounds.size, axis);
			float contentBoundsMinPosition = Get(m_ViewBounds.min, axis) - value * hiddenLength;
			Vector3 localPosition = m_Content.localPosition;
			float newPosition = Get(localPosition, axis) + contentBoundsMinPosition - Get(m_ContentBounds.min, axis);
			if (Math.Abs(Get(localPosition, axis) - newPosition) > 0.01f)
			{
				if (axis == 0) localPosition.x = newPosition; else localPosition.y = newPosition;
				m_Content.localPosition = localPosition;
				if (axis == 0) m_Velocity.x = 0f; else m_Velocity.y = 0f;
				UpdateBounds();
			}
		}

		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (m_Content == null) return;
			Vector2 current = m_Content.anchoredPosition;
			if (!m_Horizontal) position.x = current.x;
			if (!m_Vertical) position.y = current.y;
			if (position != current)
			{
				m_Content.anchoredPosition = position;
				UpdateBounds();
			}
		}

		/// <summary>
		/// The glide velocity is kept here; Unity zeroes it as soon as a press lands, in
		/// OnInitializePotentialDrag, which this stub does not handle, so a new drag here can start
		/// on top of leftover inertia.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
			UpdateBounds();
			m_PointerStartLocalCursor = LocalCursor(eventData);
			m_ContentStartPosition = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
			UpdateBounds();
			Vector2 position = m_ContentStartPosition + (LocalCursor(eventData) - m_PointerStartLocalCursor);
			Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
			position += offset;
			if (m_MovementType == MovementType.Elastic)
			{
				if (offset.x != 0f) position.x -= RubberDelta(offset.x, m_ViewBounds.size.x);
				if (offset.y != 0f) position.y -= RubberDelta(offset.y, m_ViewBounds.size.y);
			}
			SetContentAnchoredPosition(position);
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			m_Dragging = false;
		}

		Vector2 LocalCursor(PointerEventData eventData)
		{
			Vector3 p = viewRect.InverseTransformPoint(new Vector3(eventData.position.x, eventData.position.y, 0f));
			return new Vector2(p.x, p.y);
		}

		static float RubberDelta(float overStretching, float viewSize)
		{
			return (1f - 1f / (Math.Abs(overStretching) * 0.55f / viewSize + 1f)) * viewSize * Math.Sign(overStretching);
		}

		protected override void OnEnable() { base.OnEnable(); UpdateBounds(); UpdatePrevData(); }
		protected override void OnDisable()
		{
			m_Dragging = false;
			m_Velocity = Vector2.zero;
			base.OnDisable();
		}

		// Each frame: inertia and the elastic return, then onValueChanged when the content or the view moved.
		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			UpdateBounds();
			float deltaTime = Time.unscaledDeltaTime;
			// Returning here also skips the change check below, so in a frame with no elapsed time
			// onValueChanged waits for a later frame; Unity runs that check whatever the delta
			// time.
			if (deltaTime <= 0f) return;
			Vector2 offset = CalculateOffset(Vector2.zero);
			if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero))
			{
				Vector2 position = m_Content.anchoredPosition;
				for (int axis = 0; axis < 2; axis++)
				{
					float off = axis == 0 ? offset.x : offset.y;
					float speed = axis == 0 ? m_Velocity.x : m_Velocity.y;
					float pos = axis == 0 ? position.x : position.y;
					if (m_MovementType == MovementType.Elastic && off != 0f)
					{
						pos = SmoothDamp(pos, pos + off, ref speed, m_Elasticity, deltaTime);
						if (Math.Abs(speed) < 1f) speed = 0f;
					}
					else if (m_Inertia)
					{
						speed *= (float)Math.Pow(m_DecelerationRate, deltaTime);
						if (Math.Abs(speed) < 1f) speed = 0f;
						pos += speed * deltaTime;
					}
					else speed = 0f;
					if (axis == 0) { m_Velocity.x = speed; position.x = pos; } else { m_Velocity.y = speed; position.y = pos; }
				}
				if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
				SetContentAnchoredPosition(position);
			}
			if (m_Dragging && m_Inertia)
			{
				Vector2 newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / deltaTime;
				m_Velocity = m_Velocity + (newVelocity - m_Velocity) * Math.Min(1f, deltaTime * 10f);
			}
			if (!Same(m_ViewBounds, m_PrevViewBounds) || !Same(m_ContentBounds, m_PrevContentBounds) || m_Content.anchoredPosition != m_PrevPosition)
			{
				m_OnValueChanged.Invoke(normalizedPosition);
				UpdatePrevData();
			}
		}

		protected void UpdatePrevData()
		{
			m_PrevPosition = m_Content == null ? Vector2.zero : m_Content.anchoredPosition;
			m_PrevViewBounds = m_ViewBounds;
			m_PrevContentBounds = m_ContentBounds;
		}

		// The view's and the content's bounds in the view's space; content smaller than the view counts as the view's size.
		protected void UpdateBounds()
		{
			Rect view = viewRect.rect;
			m_ViewBounds = new Bounds(new Vector3(view.center.x, view.center.y, 0f), new Vector3(view.width, view.height, 0f));
			m_ContentBounds = GetBounds();
			if (m_Content == null) return;
			Vector3 contentSize = m_ContentBounds.size;
			Vector3 contentPos = m_ContentBounds.center;
			Vector2 contentPivot = m_Content.pivot;
			Vector3 excess = m_ViewBounds.size - contentSize;
			if (excess.x > 0f) { contentPos.x -= excess.x * (contentPivot.x - 0.5f); contentSize.x = m_ViewBounds.size.x; }
			if (excess.y > 0f) { contentPos.y -= excess.y * (contentPivot.y - 0.5f); contentSize.y = m_ViewBounds.size.y; }
			m_ContentBounds = new Bounds(contentPos, contentSize);
		}

		Bounds GetBounds()
		{
			if (m_Content == null) return new Bounds();
			m_Content.GetWorldCorners(m_Corners);
			RectTransform view = viewRect;
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			foreach (Vector3 corner in m_Corners)
			{
				Vector3 v = view.InverseTransformPoint(corner);
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}

		Vector2 CalculateOffset(Vector2 delta)
		{
			Vector2 offset = Vector2.zero;
			if (m_MovementType == MovementType.Unrestricted) return offset;
			Vector3 min = m_ContentBounds.min, max = m_ContentBounds.max;
			if (m_Horizontal)
			{
				float maxOffset = m_ViewBounds.max.x - (max.x + delta.x);
				float minOffset = m_ViewBounds.min.x - (min.x + delta.x);
				if (minOffset < -0.001f) offset.x = minOffset;
				else if (maxOffset > 0.001f) offset.x = maxOffset;
			}
			if (m_Vertical)
			{
				float maxOffset = m_ViewBounds.max.y - (max.y + delta.y);
				float minOffset = m_ViewBounds.min.y - (min.y + delta.y);
				if (maxOffset > 0.001f) offset.y = maxOffset;
				else if (minOffset < -0.001f) offset.y = minOffset;
			}
			return offset;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : v.y; }
		static bool Same(Bounds a, Bounds b) { return a.center == b.center && a.size == b.size; }

		static float SmoothDamp(float current, float target, ref float velocity, float smoothTime, float deltaTime)
		{
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * deltaTime;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (velocity + omega * change) * deltaTime;
			velocity = (velocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if ((target - current > 0f) == (output > target)) { output = target; velocity = (output - target) / deltaTime; }
			return output;
		}
	}
}
