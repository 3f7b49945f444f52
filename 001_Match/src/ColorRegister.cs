using System.Collections.Generic;
using UnityEngine;

//-- Desc : the UI's colors by color id (the "(ColorRegister)" ids of the tables); empty until colors are registered
public static class ColorRegister
{
	public class ColorData
	{
		public int ID;
		public Color color;
	}

	private static List<ColorData> colors = new List<ColorData>();

	public static int colorSize { get { return colors.Count; } }

	//-- the color of the id; white when the id is not registered
	public static Color GetColor(int colorID)
	{
		for (int i = 0; i < colors.Count; ++i)
		{
			if (colors[i].ID == colorID)
				return colors[i].color;
		}

		return Color.white;
	}

	public static ColorData GetColorByIndex(int index)
	{
		return (0 <= index && index < colors.Count) ? colors[index] : null;
	}
}
