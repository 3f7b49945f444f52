using System;
using System.Collections.Generic;
using UnityEngine;

// 난이도 값 리스트 : one value table keyed by an enum, with a value per game level, read by TableReader
// Row: id,value[,value per Match.GameLevel VeryEasy,Easy,Normal,Hard,VeryHard]   (no "Ver.N" line)
// A row with one value uses it at every level; otherwise the value of the level SetLevel chose.
// ToString gives "name(ids)".
//==================================================================================================
public class LevelValueList
{
	private const int levelCount = 5;               // Match.GameLevel.Max
	private const int defaultLevel = 2;             // Match.GameLevel.Normal

	private string name;
	private Dictionary<int, float[]> dicData = new Dictionary<int, float[]>();
	private int level = defaultLevel;

	public LevelValueList(string name)
	{
		this.name = name;
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, dicData.Count);
	}

	public void Clear()
	{
		dicData.Clear();
		level = defaultLevel;
	}

	//-- adds to what the list holds: an id loaded again throws, as Dictionary.Add does
	public bool Load(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buffer;
		while (reader.ReadLine(out buffer))
		{
			int i = 0;
			int id = int.Parse(buffer[i++]);

			float[] values = new float[levelCount];
			for (int lv = 0; lv < levelCount; lv++)
				values[lv] = (i < buffer.Length) ? float.Parse(buffer[i++], System.Globalization.CultureInfo.InvariantCulture) : values[lv - 1];

			dicData.Add(id, values);
		}

		reader.Close();
		return true;
	}

	//-- gameLevel : Match.GameLevel; out of range chooses Normal
	public void SetLevel(Enum gameLevel)
	{
		int lv = Convert.ToInt32(gameLevel);
		level = (0 <= lv && lv < levelCount) ? lv : defaultLevel;
	}

	//-- id : (int)type; type : the enum value itself, for the log
	public float GetValue<T>(int id, T type)
	{
		float[] values = null;
		if (false == dicData.TryGetValue(id, out values))
		{
			Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", ToString(), type);
			return 0f;
		}
		return values[level];
	}
}
