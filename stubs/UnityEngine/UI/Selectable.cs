// Unity engine stand-in: UnityEngine.UI.Selectable (plain replacement; the engine is not rebuilt here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Tracks pointer and selection state; each change of state goes through DoStateTransition (nothing is tinted here).
	[RequireComponent(typeof(RectTransform))]
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		/// <summary>
		/// Only the component's own flag counts in this stub, while Unity's IsInteractable also
		/// gives false when a parent CanvasGroup blocks interaction.
		/// </summary>
		protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }

		[SerializeField] bool m_Interactable = true;
		bool isPointerInside, isPointerDown, hasSelection;

		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value) return;
				m_Interactable = value;
				if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
				OnSetProperty();
			}
		}
		public virtual bool IsInteractable() { return m_Interactable; }

		protected SelectionState currentSelectionState
		{
			get
			{
				if (!IsInteractable()) return SelectionState.Disabled;
				if (isPointerDown) return SelectionState.Pressed;
				if (hasSelection) return SelectionState.Selected;
				if (isPointerInside) return SelectionState.Highlighted;
				return SelectionState.Normal;
			}
		}

		protected virtual void DoStateTransition(SelectionState state, bool instant) { }
		void OnSetProperty() { DoStateTransition(currentSelectionState, false); }

		protected override void OnEnable() { base.OnEnable(); DoStateTransition(currentSelectionState, true); }
		protected override void OnDisable()
		{
			isPointerInside = isPointerDown = hasSelection = false;
			DoStateTransition(currentSelectionState, true);
			base.OnDisable();
		}

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}
		public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; OnSetProperty(); }
		public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; OnSetProperty(); }

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			// Unity selects here only when the navigation mode is not None; this stub has no
			// navigation and selects whenever the control is interactable.
			if (IsInteractable() && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
			isPointerDown = true;
			OnSetProperty();
		}
		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			isPointerDown = false;
			OnSetProperty();
		}
		public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; OnSetProperty(); }
		public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; OnSetProperty(); }
	}
}
