using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : gives its graphics (or the graphic of its object) the color set for a state
public class ColorSetter : MonoBehaviour
{
	public enum State
	{
		Normal,
		Custom0,
		Custom1,
		Custom2,
	}

	[Serializable]
	public class ColorUnit
	{
		public State state;
		public Color color = Color.white;

		public void SetColor(Color value)
		{
			color = value;
		}
	}

	[SerializeField] private Graphic[] targets;
	[SerializeField] private List<ColorUnit> units = new List<ColorUnit>();

	public ColorUnit FindUnit(State state)
	{
		for (int i = 0; i < units.Count; ++i)
		{
			if (null != units[i] && units[i].state == state)
				return units[i];
		}
		return null;
	}

	public void SetColor(State state)
	{
		ColorUnit unit = FindUnit(state);
		if (null == unit)
			return;

		bool applied = false;
		if (null != targets)
		{
			for (int i = 0; i < targets.Length; ++i)
			{
				if (null == targets[i])
					continue;

				targets[i].color = unit.color;
				applied = true;
			}
		}

		if (false == applied)
		{
			Graphic graphic = GetComponent<Graphic>();
			if (null != graphic)
				graphic.color = unit.color;
		}
	}
}
