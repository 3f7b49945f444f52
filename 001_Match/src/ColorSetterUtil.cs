using UnityEngine;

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
}
