// Unity engine stand-in: UnityEngine.UI.Toggle and ToggleGroup (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] ToggleGroup m_Group;
		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group { get { return m_Group; } set { SetToggleGroup(value, true); } }
		public bool isOn { get { return m_IsOn; } set { Set(value); } }

		void Set(bool value)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
			onValueChanged.Invoke(m_IsOn);
		}

		void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
		{
			if (m_Group != null) m_Group.UnregisterToggle(this);
			if (setMemberValue) m_Group = newGroup;
			if (newGroup != null && IsActive())
			{
				newGroup.RegisterToggle(this);
				if (m_IsOn) newGroup.NotifyToggleOn(this);
			}
		}

		protected override void OnEnable() { base.OnEnable(); SetToggleGroup(m_Group, false); }
		protected override void OnDisable() { SetToggleGroup(null, false); base.OnDisable(); }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
	}

	// Keeps at most one of its toggles on; with allowSwitchOff false, one stays on.
	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] bool m_AllowSwitchOff = false;
		readonly List<Toggle> m_Toggles = new List<Toggle>();

		internal bool allowSwitchOff { get { return m_AllowSwitchOff; } }

		internal void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
		internal void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

		public void NotifyToggleOn(Toggle toggle)
		{
			// Unity throws ArgumentException when the toggle is not in the group, but this stub
			// skips that check and turns every other registered toggle off.
			foreach (Toggle t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false;
		}

		public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
		public IEnumerable<Toggle> ActiveToggles() { return m_Toggles.Where(t => t.isOn); }

		protected override void Start() { EnsureValidState(); base.Start(); }
		protected override void OnEnable() { EnsureValidState(); base.OnEnable(); }

		void EnsureValidState()
		{
			if (!m_AllowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0) { m_Toggles[0].isOn = true; NotifyToggleOn(m_Toggles[0]); }
			Toggle first = m_Toggles.FirstOrDefault(t => t.isOn);
			if (first != null && m_Toggles.Count(t => t.isOn) > 1) NotifyToggleOn(first);
		}
	}
}
