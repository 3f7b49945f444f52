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
		Custom3,
		SELECT,
		WHITE,
		BLACK,
		PARAMETER_BACK_STATIC,
		PARAMETER_BACK_BRIGHTER,
	}

	[Serializable]
	public class ColorUnit
	{
		public State state;
		public Color color = Color.white;
		public int colorID;								// the color id the color came from (0 : set directly)
		public bool isRegisterColor;					// true : SetColor(id) takes the color registered for the id
		[SerializeField] private Graphic[] graphics;	// the graphics this unit colors by itself (Apply)

		public void SetColor(Color value)
		{
			color = value;
		}

		//-- the color of a color id: the registered color (ColorRegister) when isRegisterColor and colors are registered,
		//   else the team color of that TID (TeamColorTBL); an unknown id leaves the color as it is
		public void SetColor(int id)
		{
			colorID = id;

			if (isRegisterColor && 0 < ColorRegister.colorSize)
			{
				color = ColorRegister.GetColor(id);
				return;
			}

			TeamColorData data = TeamColorTBL.GetData(id);
			if (null != data)
				color = data.color;
		}

		//-- gives the unit's own graphics its color
		public void Apply()
		{
			if (null == graphics)
				return;

			for (int i = 0; i < graphics.Length; ++i)
			{
				if (null != graphics[i])
					graphics[i].color = color;
			}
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

	//-- every unit of the state (null when none)
	public List<ColorUnit> FindUnits(State state)
	{
		List<ColorUnit> list = units.FindAll(u => null != u && u.state == state);
		return (0 < list.Count) ? list : null;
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
