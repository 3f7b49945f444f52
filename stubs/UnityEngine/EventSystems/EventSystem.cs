// Unity engine stand-in: UnityEngine.EventSystems.EventSystem, its input modules and raycasters (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> systems = new List<EventSystem>();
		GameObject selected;
		bool selecting;

		public static EventSystem current { get { return systems.Count > 0 ? systems[0] : null; } }
		public int pixelDragThreshold { get; set; } = 10;
		public GameObject currentSelectedGameObject { get { return selected; } }

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			// A call made while a selection is under way is dropped silently here; Unity logs an
			// error for it.
			if (selecting || selected == this.selected) return;
			selecting = true;
			try
			{
				GameObject previous = this.selected;
				this.selected = selected;
				// Only Selectable components hear the change here; Unity sends it to every select
				// and deselect handler on the two objects.
				if (previous != null) foreach (UI.Selectable s in previous.GetComponents<UI.Selectable>()) s.OnDeselect(pointer);
				if (selected != null) foreach (UI.Selectable s in selected.GetComponents<UI.Selectable>()) s.OnSelect(pointer);
			}
			finally { selecting = false; }
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (!systems.Contains(this)) systems.Add(this);
		}
		protected override void OnDisable()
		{
			systems.Remove(this);
			base.OnDisable();
		}
	}

	public abstract class BaseInputModule : UIBehaviour { }

	public abstract class PointerInputModule : BaseInputModule { }

	public class StandaloneInputModule : PointerInputModule { }

	public abstract class BaseRaycaster : UIBehaviour
	{
		public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
	}
}
