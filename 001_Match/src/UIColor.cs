using UnityEngine;

//-- Desc : a color as its 0-255 channels (e.g. for the "#RRGGBB" of rich text)
public struct UIColor
{
	public byte r;
	public byte g;
	public byte b;
	public byte a;

	public static explicit operator UIColor(Color color)
	{
		Color32 c = color;
		return new UIColor { r = c.r, g = c.g, b = c.b, a = c.a };
	}
}
