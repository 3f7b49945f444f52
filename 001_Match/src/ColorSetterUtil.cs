using UnityEngine;
using UnityEngine.UI;

//-- Desc : sets the state color of the ColorSetter on a UI object
public static class ColorSetterUtil
{
	public static void SetColorSetter(Component target, ColorSetter.State state)
	{
		if (null == target)
			return;

		ColorSetter setter = target.GetComponent<ColorSetter>();
		if (null != setter)
			setter.SetColor(state);
	}

	//-- the state color for the graphic of a UI object: through its ColorSetter, else the color of the state's unit of a
	//   ColorSetter above it
	public static void SetColorSetter_Graphics(Component target, ColorSetter.State state)
	{
		if (null == target)
			return;

		ColorSetter setter = target.GetComponent<ColorSetter>();
		if (null != setter)
		{
			setter.SetColor(state);
			return;
		}

		setter = target.GetComponentInParent<ColorSetter>();
		Graphic graphic = target.GetComponent<Graphic>();
		ColorSetter.ColorUnit unit = (null != setter) ? setter.FindUnit(state) : null;
		if (null != graphic && null != unit)
			graphic.color = unit.color;
	}
}
